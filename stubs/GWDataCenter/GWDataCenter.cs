// Stand-in for the host's library GWDataCenter: only what the driver calls.
using System.Globalization;

namespace GWDataCenter;

/// <summary>
/// Imitates the host library with a CSV curve file: a row is returned when its first four fields
/// equal station, device, point and type and its time lies within the window.
/// </summary>
public enum CommunicationState { ok, fail }

public class EquipItem
{
    public string communication_time_param;
}

public static class Database
{
    public class YcpTableRow { public int yc_no; }
    public class YxpTableRow { public int yx_no; }
}

public class CurveRow
{
    public DateTime datetime;
    public double value;
}

public static class DataCenter
{
    public static string CurveFile = "curve.csv";

    public static Task<List<CurveRow>> GetChangedDataFromCurveAsync(DateTime begin, DateTime end, int station, int device, int point, string type)
    {
        var rows = new List<CurveRow>();
        if (File.Exists(CurveFile))
            foreach (var f in File.ReadLines(CurveFile).Select(line => line.Split(',')))
            {
                var time = DateTime.Parse(f[4], CultureInfo.InvariantCulture);
                if (f[..4].SequenceEqual([$"{station}", $"{device}", $"{point}", type]) && time >= begin && time <= end)
                    rows.Add(new CurveRow { datetime = time, value = double.Parse(f[5], CultureInfo.InvariantCulture) });
            }
        return Task.FromResult(rows);
    }
}

public class CEquipBase
{
    public List<Database.YcpTableRow> YcpRows = new();
    public List<Database.YxpTableRow> YxpRows = new();
    public Dictionary<int, double> YCValues = new();
    public bool ResetFlag;

    public virtual bool init(EquipItem item) => item != null;

    public virtual CommunicationState GetData(CEquipBase pEquip) =>
        pEquip.YcpRows.Count(r => !pEquip.GetYC(r)) + pEquip.YxpRows.Count(r => !pEquip.GetYX(r)) == 0
            ? CommunicationState.ok : CommunicationState.fail;

    public virtual bool GetYC(Database.YcpTableRow r) => false;

    public virtual bool GetYX(Database.YxpTableRow r) => false;

    public virtual bool SetParm(string MainInstruct, string MinorInstruct, string Value) => false;

    public void SetYCData(Database.YcpTableRow r, double value) => YCValues[r.yc_no] = value;
}
