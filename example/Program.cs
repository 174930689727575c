// A COM client's part: creates ECRProxy.Pos by its ProgId, picks the link, runs one transaction
// through IPos and prints what it returned and every property.
//   dotnet run --project example -- eth HOST PORT | com PORTNAME BAUD
//     purchase AMOUNT TIP TEXT | purchasemer AMOUNT TIP vnd|usd TEXT | void INVOICE | summary | test
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ECRProxy;

Type posType = typeof(IPos).Assembly.GetTypes().First(t => t.GetCustomAttribute<ProgIdAttribute>()?.Value == "ECRProxy.Pos");
IPos pos = (IPos)Activator.CreateInstance(posType);
if (args[0] == "eth")
{
	pos.setComType(Pos.eComType.Eth);
	pos.setSocketComm(args[1], int.Parse(args[2]));
}
else
{
	pos.setComType(Pos.eComType.Com);
	pos.setPortComm(args[1], args[2]);
}
string[] a = args[3..];
bool result = a[0] switch
{
	"purchase" => pos.Purchase("{DCE62F4A-945F-417D-9999-3FFE897B5E5E}", int.Parse(a[1]), int.Parse(a[2]), a[3], true),
	"purchasemer" => pos.PurchaseMer("{3ED8EC10-DD0D-4BC7-A3C1-1919AE499E7B}", int.Parse(a[1]), int.Parse(a[2]), Enum.Parse<Pos.eCurrencyType>(a[3], true), a[4], true),
	"void" => pos.Void("{144BF239-D0C1-4EFA-82F0-34BF659657A0}", int.Parse(a[1])),
	"summary" => pos.Summary("{F0D447DC-4C42-41FC-B6CA-A6E202BBBA6C}"),
	"test" => pos.TestRegCOM("{79EC989F-3115-4F85-ADE9-9E8A65660910}"),
	_ => throw new ArgumentException("Unknown transaction " + a[0]),
};
Console.WriteLine($"Result: {result}");
foreach (PropertyInfo property in typeof(IPos).GetProperties())
	Console.WriteLine($"{property.Name}: {property.GetValue(pos)}");
