/*
 * Polls a device by reading curve data for the current day and reporting its earliest value on
 * analog points. init reads an optional polling interval once. GetData queries the window from
 * today's midnight to 00:01, stores the earliest value in zeroData, and then runs the base poll.
 * GetYC reports zeroData.
 */
using System;
using System.Linq;
using GWDataCenter;
using static GWDataCenter.DataCenter;

namespace GWGetDoubleCurveDataExample.STD;
public class CEquip : CEquipBase
{
    private bool _isInit = false;
    private double zeroData = 0.0;
    private int _sleep = 5000;
    public override bool init(EquipItem item)
    {
        if (!base.init(item))
            return false;

        // Runs on the first init and again whenever the base sets ResetFlag, so a reset re-reads
        // the parameter.
        if (!_isInit || base.ResetFlag)
        {
            // 初始化
            if (
                !string.IsNullOrEmpty(item.communication_time_param) &&
                int.TryParse(item.communication_time_param, out int _)
                )
            {
                // Only an integer string replaces the 5000 default: "2000" gives 2000, while "abc"
                // keeps 5000.
                _sleep = int.Parse(item.communication_time_param);
            }
            _isInit = true;
        }

        return true;
    }

    public override CommunicationState GetData(CEquipBase pEquip)
    {
        var start = DateTime.Now.Date;
        var end = DateTime.Now.Date;
        // 获取曲线数据
        var curves = GetChangedDataFromCurveAsync(start, end.AddMinutes(1),
            1, 130, 1, "C").Result;
        if (curves is not null && curves.Count > 0)
        {
            // Count > 0 guarantees a row, so the earliest timestamp's value is used.
            var zeroRow = curves.OrderBy(u => u.datetime).FirstOrDefault();
            zeroData = zeroRow!.value;
        }
        else
        {
            // 如果没有数据，赋一个初值
            zeroData = 0.0d;
        }

        return base.GetData(pEquip);
    }

    public override bool GetYC(Database.YcpTableRow r)
    {
        // 设置零度值
        SetYCData(r, zeroData);
        return true;
    }

    public override bool GetYX(Database.YxpTableRow r)
    {
        return base.GetYX(r);
    }

    public override bool SetParm(string MainInstruct, string MinorInstruct, string Value)
    {
        return base.SetParm(MainInstruct, MinorInstruct, Value);
    }
}
