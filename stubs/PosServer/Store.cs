// The back-end stand-in's in-memory data (see Server.cs): the seed from seed.json and what the app
// posts since. Names and shapes follow the app's DTOs, in PascalCase as the app sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace PosServer
{
    public sealed class Store
    {
        public static readonly JsonNodeOptions Options = new JsonNodeOptions { PropertyNameCaseInsensitive = true };

        public JsonObject Db { get; }
        public Dictionary<string, string> Tokens { get; } = new Dictionary<string, string>();

        public Store(string seed, int terminalPort, int printerPort, int displayPort)
        {
            Db = JsonNode.Parse(seed, Options).AsObject();
            foreach (var name in new[] { "CashDrawers", "TimeAttendance", "Payments" })
                Db[name] ??= new JsonArray();
            foreach (var loc in Locations) loc["CCProcessConfig"]["Port"] = terminalPort.ToString();
            foreach (var reg in Registers)
            {
                reg["CCProcessConfig"]["Port"] = terminalPort.ToString();
                reg["DefaultPrinter"]["Port"] = printerPort.ToString();
                reg["VTISetting"]["Port"] = displayPort.ToString();
            }
        }

        public IEnumerable<JsonNode> List(string name) => Db[name].AsArray();
        public IEnumerable<JsonNode> Locations => List("Locations");
        public IEnumerable<JsonNode> Users => List("Users");
        public IEnumerable<JsonNode> Registers => Locations.SelectMany(l => l["Registers"].AsArray());

        public JsonNode User(string name) => Users.FirstOrDefault(u =>
            string.Equals(Str(u["Username"]), name, StringComparison.OrdinalIgnoreCase) ||
            string.Equals(Str(u["Email"]), name, StringComparison.OrdinalIgnoreCase) ||
            Str(u["UserID"]) == name);

        public JsonNode Location(string id) => Locations.FirstOrDefault(l => Str(l["LocationId"]) == id);

        public JsonNode Register(string id) => Registers.FirstOrDefault(r => Str(r["RegisterId"]) == id);

        public HashSet<string> TerminalSerials() => new HashSet<string>(Registers
            .Select(r => Str(r["CCProcessConfig"]?["DeviceSerialNumber"])).Where(s => !string.IsNullOrEmpty(s)));

        /// <summary>Raises the version of a data item, as the app's GetVersionInfo compares them.</summary>
        public void Bump(params string[] items)
        {
            foreach (var v in List("VersionInfo").Where(v => items.Contains(Str(v["DataItem"]))))
            {
                v["Version"] = (int)v["Version"] + 1;
                v["LastUpdated"] = DateTime.UtcNow;
            }
        }

        public static string Str(JsonNode n) => n == null ? null : n.GetValueKind() == System.Text.Json.JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();

        public static decimal Dec(JsonNode n)
        {
            if (n == null) return 0;
            return n.GetValueKind() == System.Text.Json.JsonValueKind.Number ? n.GetValue<decimal>() : decimal.TryParse(Str(n), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0;
        }

        public static long NextId(IEnumerable<JsonNode> items, string key) => items.Select(i => long.TryParse(Str(i[key]), out var v) ? v : 0).DefaultIfEmpty(0).Max() + 1;
    }
}
