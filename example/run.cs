#:project ../src/GWGetDoubleCurveDataExample.STD.csproj
// Does the host's part: a device with analog points 1 and 2, set up and polled once.
using GWDataCenter;
using GWGetDoubleCurveDataExample.STD;

var equip = new CEquip { YcpRows = { new() { yc_no = 1 }, new() { yc_no = 2 } } };
Console.WriteLine($"init {equip.init(new EquipItem { communication_time_param = args[0] })}");
Console.WriteLine($"poll {equip.GetData(equip)}");
foreach (var (no, value) in equip.YCValues)
    Console.WriteLine($"YC {no}: {value}");
