/*
 * Writes a temporary curve file, polls a two-point CEquip twice, and checks the values it reports
 * with data and after the data is cleared.
 */
using GWDataCenter;
using GWGetDoubleCurveDataExample.STD;
using Xunit;

public class CEquipTest
{
    [Fact]
    public void PollReportsTodaysEarliestCurveValueOnEveryAnalogPoint()
    {
        var day = DateTime.Today.ToString("yyyy-MM-dd");
        DataCenter.CurveFile = Path.GetTempFileName();
        File.WriteAllLines(DataCenter.CurveFile, [
            $"1,130,1,C,{day} 00:00:40,2.5", $"1,130,1,C,{day} 00:00:20,4.25",
            $"1,130,2,C,{day} 00:00:10,9", $"1,130,1,C,{day} 00:01:10,7"]);
        var equip = new CEquip { YcpRows = { new() { yc_no = 1 }, new() { yc_no = 2 } } };

        Assert.True(equip.init(new EquipItem { communication_time_param = "2000" }));
        Assert.Equal(CommunicationState.ok, equip.GetData(equip));
        // Both points are expected to get 4.25, the value of point 1's earliest row today
        // (00:00:20), not point 2's 9.
        Assert.All(new[] { 1, 2 }, no => Assert.Equal(4.25, equip.YCValues[no]));

        // With an empty file the query finds no rows, and both values are then expected to be
        // zero.
        File.WriteAllText(DataCenter.CurveFile, "");
        equip.GetData(equip);
        Assert.All(new[] { 1, 2 }, no => Assert.Equal(0.0, equip.YCValues[no]));
    }
}
