// The back-end stand-in's REST endpoints (see Server.cs): exactly the paths the app's called
// service methods build on GlobalVariables.GetHost, answered with the CustomRequest envelope the
// services read (Success, Code, ResponseStatusCode, and the payload in both Data and Content).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using static PosServer.Store;

namespace PosServer
{
    public static class Api
    {
        private const string A = "/account-svc/api", Auth = "/auth-svc/api", I = "/inventory-svc/api", O = "/order-svc/api";

        private sealed class Req
        {
            public HttpContext C;
            public JsonNode Body;
            public string UserId;
            public string Q(string name) => C.Request.Query[name].ToString();
            public int QInt(string name) => int.TryParse(Q(name), out var v) ? v : 0;
            public string R(string name) => C.Request.RouteValues[name]?.ToString();
        }

        private static IResult Ok(JsonNode payload, int status = 903) => Reply(true, "", status, payload);
        private static IResult Fail(string code) => Reply(false, code, 904, null);

        private static IResult Reply(bool success, string code, int status, JsonNode payload)
        {
            var o = new JsonObject { ["Success"] = success, ["Code"] = code, ["ResponseStatusCode"] = status, ["Data"] = payload?.DeepClone(), ["Content"] = payload?.DeepClone() };
            return Results.Text(o.ToJsonString(), "application/json");
        }

        public static void Map(WebApplication app, Store store, int terminalPort)
        {
            // Bearer tokens come from SignIn. SignIn and ChangePassword are sent without AddToken, so
            // they stay open; the terminal port serves only the EMV path.
            app.Use(async (c, next) =>
            {
                var path = c.Request.Path.Value ?? "";
                if (c.Connection.LocalPort == terminalPort)
                {
                    if (path == "/ProcessEMVTransaction/") await next(); else c.Response.StatusCode = 404;
                    return;
                }
                if (path != A + "/SignIn" && path != A + "/ChangePassword")
                {
                    var h = c.Request.Headers.Authorization.ToString();
                    string uid = null;
                    lock (store) { if (h.StartsWith("Bearer ")) store.Tokens.TryGetValue(h.Substring(7), out uid); }
                    if (uid == null) { c.Response.StatusCode = 401; return; }
                    c.Items["user"] = uid;
                }
                await next();
            });

            void On(string verb, string path, Func<Req, IResult> f)
            {
                app.MapMethods(path, new[] { verb }, async (HttpContext c) =>
                {
                    var text = await new StreamReader(c.Request.Body).ReadToEndAsync();
                    var req = new Req { C = c, Body = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text, Options), UserId = c.Items["user"] as string };
                    lock (store) return f(req);
                });
            }

            JsonNode Clone(IEnumerable<JsonNode> items) => new JsonArray(items.Select(i => i.DeepClone()).ToArray());
            JsonNode Page(IEnumerable<JsonNode> items, Req r) => Clone(r.QInt("pageSize") > 0 ? items.Skip(r.QInt("pageNo") * r.QInt("pageSize")).Take(r.QInt("pageSize")) : items);
            bool Has(JsonNode n, string s) => (Str(n) ?? "").Contains(s ?? "", StringComparison.OrdinalIgnoreCase);
            JsonNode Business() => new JsonArray(BusinessSetup(store));
            JsonNode BodyLocation(Req r) => store.Location(Str(r.Body?["LocationId"]));

            // ---- account service: sign-in, users, business, locations, registers, configs ----
            On("POST", A + "/SignIn", r =>
            {
                var u = store.User(Str(r.Body?["UserName"]));
                if (u == null || Str(store.Db["Passwords"][Str(u["UserID"])]) != Str(r.Body?["Password"])) return Fail("InvalidUserNameOrPassword");
                var token = Guid.NewGuid().ToString("N");
                store.Tokens[token] = Str(u["UserID"]);
                var expires = DateTime.UtcNow.AddDays(30).ToString("o");
                return Ok(new JsonObject
                {
                    ["Access_Token"] = token, ["Refresh_Token"] = token, ["Token"] = token, ["RefreshToken"] = token, ["Expires"] = expires,
                    ["User"] = u.DeepClone(), ["Business"] = Business()
                });
            });
            On("POST", A + "/GetUserInfo", r => store.User(Str(r.Body)) is JsonNode u ? Ok(u) : Fail("UserNotFound"));
            On("POST", A + "/ChangePassword", r =>
            {
                var u = store.User(Str(r.Body?["User"]?["UserId"])) ?? store.User(Str(r.Body?["User"]?["Username"]));
                if (u == null) return Fail("UserNotFound");
                var id = Str(u["UserID"]);
                if (Str(store.Db["Passwords"][id]) != Str(r.Body["User"]["OldPassword"])) return Fail("OldPasswordIncorrect");
                store.Db["Passwords"][id] = Str(r.Body["User"]["Password"]);
                return Ok(null);
            });
            On("POST", A + "/GetManagerOverride", r =>
            {
                var code = Str(r.Body?["Override"]);
                var loc = Str(r.Body?["LocationId"]);
                bool granted = !string.IsNullOrEmpty(code) && store.Users.Any(u =>
                    Str(store.Db["OverrideCodes"][Str(u["UserID"])]) == code && u["UserLocations"].AsArray().Any(l => Str(l) == loc));
                return granted ? Ok(true) : Fail("InvalidOverrideCode");
            });
            On("POST", A + "/GetBusiness", r => Ok(Business()));
            On("POST", A + "/GetBusinessLocations", r => Ok(Clone(store.Locations)));
            On("POST", A + "/GetLocation", r => store.Location(Str(r.Body)) is JsonNode l ? Ok(l) : Fail("LocationNotFound"));
            On("POST", A + "/GetBusinessConfig", r => Ok(store.Db["BusinessConfig"]));
            On("POST", A + "/GetRegisters", r => BodyLocation(r) is JsonNode l ? Ok(l["Registers"]) : Ok(new JsonArray()));
            On("POST", A + "/GetRegister", r => store.Register(Str(r.Body?["Registers"]?[0]?["RegisterId"])) is JsonNode g ? Ok(g) : Fail("RegisterNotFound"));
            On("POST", A + "/AddLocation", r =>
            {
                var loc = r.Body.DeepClone();
                long id = NextId(store.Locations, "LocationId");
                loc["LocationId"] = id;
                loc["Registers"] ??= new JsonArray();
                long regId = NextId(store.Registers, "RegisterId");
                foreach (var reg in loc["Registers"].AsArray()) reg["RegisterId"] = regId++;
                store.Db["Locations"].AsArray().Add(loc);
                store.User(r.UserId)["UserLocations"].AsArray().Add(id.ToString());
                store.Bump("Location", "Business");
                return Ok(id);
            });
            On("POST", A + "/AddRegister", r =>
            {
                var loc = BodyLocation(r);
                var posted = r.Body?["Registers"]?.AsArray();
                if (loc == null || posted == null || posted.Count == 0) return Fail("LocationNotFound");
                var reg = (posted.FirstOrDefault(g => Str(g["RegisterId"]) == "0") ?? posted.Last()).DeepClone();
                long id = NextId(store.Registers, "RegisterId");
                reg["RegisterId"] = id;
                loc["Registers"].AsArray().Add(reg);
                store.Bump("Location", "Register");
                return Ok(id);
            });
            On("PUT", A + "/EditRegister", r =>
            {
                var posted = r.Body?["Registers"]?.AsArray();
                if (posted == null || posted.Count == 0) return Fail("RegisterNotFound");
                foreach (var p in posted)
                {
                    var reg = store.Register(Str(p["RegisterId"]));
                    if (reg == null) return Fail("RegisterNotFound");
                    // The register's own fields; its config sections are changed only by their Set*Config calls.
                    foreach (var kv in p.AsObject().Where(kv => kv.Value != null && !kv.Key.EndsWith("Config")).ToList()) reg[kv.Key] = kv.Value.DeepClone();
                }
                store.Bump("Register");
                return Ok(null);
            });
            foreach (var section in new[] { "CashDropConfig", "CashHandlingConfig", "SecurityConfig", "TaxConfig", "CashDrawerConfig", "PrintingConfig", "TenderScreenConfig" })
            {
                // The section is taken from the posted location and from each posted register.
                On("POST", A + "/Set" + section, r =>
                {
                    var loc = BodyLocation(r);
                    if (loc == null) return Fail("LocationNotFound");
                    if (r.Body[section] != null) loc[section] = r.Body[section].DeepClone();
                    store.Bump("Location");
                    foreach (var p in r.Body["Registers"]?.AsArray() ?? new JsonArray())
                    {
                        if (store.Register(Str(p["RegisterId"])) is JsonNode reg && p[section] != null)
                        {
                            reg[section] = p[section].DeepClone();
                            store.Bump("Register");
                        }
                    }
                    return Ok(null);
                });
            }
            On("POST", A + "/SetElectronicTender", r =>
            {
                var target = store.Register(Str(r.Body?["RegisterId"])) ?? store.Register(Str(r.Body?["PartitionKey"])) ?? BodyLocation(r);
                if (target == null) return Fail("RegisterNotFound");
                target["CCProcessConfig"] = r.Body.DeepClone();
                store.Bump("Location", "Register");
                return Ok(null);
            });
            On("POST", A + "/GetElectronicTender", r => (store.Register(Str(r.Body)) ?? store.Location(Str(r.Body)))?["CCProcessConfig"] is JsonNode cc ? Ok(cc) : Fail("NotFound"));
            On("POST", A + "/GetUserRoles", r => Ok(store.Db["Roles"]));
            On("POST", A + "/GetUserRights", r => Ok(store.Db["Rights"]));
            On("POST", A + "/GetUserTimeAttendance", r =>
            {
                var last = store.List("TimeAttendance").LastOrDefault(t => Str(t["UserId"]) == Str(r.Body));
                return Ok(last != null && (int)last["Type"] == 0 ? 1 : 0);
            });
            On("POST", A + "/SetUserTimeAttendance", r =>
            {
                store.Db["TimeAttendance"].AsArray().Add(new JsonObject { ["UserId"] = Str(r.Body?["userId"]), ["Type"] = (int)Dec(r.Body?["type"]), ["CreatedDate"] = DateTime.UtcNow });
                return Ok(null);
            });
            On("POST", A + "/GetBusinessFunctionCategory", r => Ok(store.Db["FunctionCategories"]));
            On("PUT", A + "/EditBusinessFunctionButton", r =>
            {
                var btn = r.Body.DeepClone();
                var cat = store.List("FunctionCategories").FirstOrDefault(c => Str(c["Id"]) == Str(btn["FunctionCategoryId"]));
                if (cat == null) return Fail("FunctionCategoryNotFound");
                if (string.IsNullOrEmpty(Str(btn["Id"]))) btn["Id"] = Guid.NewGuid().ToString();
                foreach (var c in store.List("FunctionCategories"))
                {
                    var items = c["Items"].AsArray();
                    foreach (var old in items.Where(b => Str(b["Id"]) == Str(btn["Id"])).ToList()) items.Remove(old);
                }
                cat["Items"].AsArray().Add(btn);
                store.Bump("FunctionButtons");
                return Ok(null);
            });
            On("POST", A + "/GetBusinessDiscounts", r => Ok(store.Db["Discounts"]));
            On("GET", A + "/GetVersionInfo", r => Ok(store.Db["VersionInfo"]));
            On("GET", Auth + "/ZipInfoService/{zip}", r => Ok(store.Db["Zips"][r.R("zip")]));

            // ---- inventory service: products, departments, vendors, manufacturers, stock ----
            IEnumerable<JsonNode> Products(Req r) => store.List("Products").Where(p => Str(p["WareHouseId"]) == r.Q("warehouseId"));
            JsonNode Product(string id) => store.List("Products").FirstOrDefault(p => Str(p["ItemId"]) == id);
            On("GET", I + "/InventoryItem/GetInventoryItems", r => Ok(Page(Products(r), r)));
            On("GET", I + "/InventoryItem/GetByBarcode", r => Products(r).FirstOrDefault(p => new[] { "Barcode", "SkuCode", "ManufacturerBarcode" }.Any(k => Str(p[k]) == r.Q("barcode"))) is JsonNode p ? Ok(p) : Fail("ProductNotFound"));
            On("GET", I + "/InventoryItem/GetByFilterValue", r => Ok(Page(Products(r).Where(p => new[] { "ItemName", "Barcode", "SkuCode", "DepartmentName" }.Any(k => Has(p[k], r.Q("filterValue")))), r)));
            On("GET", I + "/InventoryItem/GetByDepartId", r => Ok(Page(Products(r).Where(p => Str(p["DepartmentId"]) == r.Q("DepartId")), r)));
            On("GET", I + "/InventoryItem/GetByManufacturerId", r =>
            {
                var m = store.List("Manufacturers").FirstOrDefault(x => Str(x["Id"]) == r.Q("ManufacturerId"));
                return Ok(Page(Products(r).Where(p => m != null && Str(p["ManufacturerName"]) == Str(m["ManufacturerName"])), r));
            });
            On("GET", I + "/InventoryItem/GetByVendorId", r =>
            {
                var v = store.List("Vendors").FirstOrDefault(x => Str(x["Id"]) == r.Q("VendorId"));
                return Ok(Page(Products(r).Where(p => v != null && Str(p["VendorName"]) == Str(v["VendorName"])), r));
            });
            On("POST", I + "/InventoryItem/GetByProductIds", r =>
            {
                var ids = (r.Body?["ProductIds"]?.AsArray() ?? new JsonArray()).Select(Str).ToList();
                var found = store.List("Products").Where(p => (ids.Contains(Str(p["ItemId"])) || ids.Contains(Str(p["ItemSKUId"]))) && Str(p["WareHouseId"]) == Str(r.Body["LocationId"])).ToList();
                return found.Count == 0 ? Ok(new JsonArray(), 904) : Ok(Clone(found));
            });
            On("GET", I + "/Department", r => Ok(store.Db["Departments"]));
            On("GET", I + "/Department/Search/{s}", r => Ok(Clone(store.List("Departments").Where(d => Has(d["DepartmentName"], r.R("s"))))));
            On("GET", I + "/Manufacturer", r => Ok(store.Db["Manufacturers"]));
            On("GET", I + "/Manufacturer/Search/{s}", r => Ok(Clone(store.List("Manufacturers").Where(d => Has(d["ManufacturerName"], r.R("s"))))));
            On("GET", I + "/Vendor", r => Ok(Page(store.List("Vendors"), r)));
            On("GET", I + "/Vendor/Search/{s}", r => Ok(Clone(store.List("Vendors").Where(d => Has(d["VendorName"], r.R("s"))))));
            On("GET", I + "/GetStockStatusReport", r =>
            {
                var rows = store.List("Products").Where(p => Str(p["WareHouseId"]) == r.Q("locationId"))
                    .Select(p => new JsonObject
                    {
                        ["ProductId"] = Str(p["ItemId"]), ["SKUCode"] = Str(p["SkuCode"]), ["ItemName"] = Str(p["ItemName"]),
                        ["OpeningStock"] = Dec(p["OpeningStock"]), ["StockInHand"] = Dec(p["Quantity"]), ["UsedSince"] = Dec(p["OpeningStock"]) - Dec(p["Quantity"])
                    })
                    .Where(s => Dec(s["StockInHand"]) >= r.QInt("minRange") && Dec(s["StockInHand"]) <= r.QInt("maxRange"));
                return Ok(Page(rows, r));
            });
            On("GET", I + "/GetStockStatus", r => Ok(new JsonArray(store.List("Products")
                .Where(p => Str(p["ItemId"]) == r.Q("productId") && Str(p["WareHouseId"]) == r.Q("locationId"))
                .Select(p => (JsonNode)new JsonObject { ["ItemId"] = Str(p["ItemId"]), ["Quantity"] = Dec(p["Quantity"]), ["SKUCode"] = Str(p["SkuCode"]) }).ToArray())));
            foreach (var (path, sign) in new[] { ("/DeductQuantity", -1), ("/AddedQuantity", 1) })
            {
                On("POST", I + path, r =>
                {
                    var p = Product(r.Q("productId"));
                    if (p == null || Str(p["WareHouseId"]) != r.Q("warehouseId")) return Fail("ProductNotFound");
                    p["Quantity"] = Dec(p["Quantity"]) + sign * Dec(JsonValue.Create(r.Q("quantity")));
                    return Ok(null);
                });
            }

            On("GET", I + "/Unit", r => Ok(store.Db["Units"]));
            On("GET", I + "/UnitClass", r => Ok(store.Db["UnitClasses"]));

            // ---- customer service: customers keyed by phone, deactivated rather than deleted ----
            const string C = "/customer-svc/api";
            bool Status(JsonNode c, string type) => type == "Activate" ? (bool)c["Active"] : type == "Deactivate" ? !(bool)c["Active"] : true;
            On("GET", C + "/Customer", r => Ok(Page(store.List("Customers").Where(c => Status(c, r.Q("type"))), r)));
            On("POST", C + "/Customer", r =>
            {
                var c = r.Body.DeepClone();
                c["CustID"] = "C" + NextId(store.List("Customers").Select(x => (JsonNode)new JsonObject { ["N"] = Str(x["CustID"]).TrimStart('C') }), "N");
                c["Active"] = true;
                store.Db["Customers"].AsArray().Add(c);
                return Ok(c);
            });
            On("PUT", C + "/Customer/{phone}", r =>
            {
                var c = store.List("Customers").FirstOrDefault(x => Str(x["Phone"]) == r.R("phone")) ?? store.List("Customers").FirstOrDefault(x => Str(x["CustID"]) == Str(r.Body?["CustID"]));
                if (c == null) return Fail("CustomerNotFound");
                foreach (var kv in r.Body.AsObject().Where(kv => kv.Value != null && kv.Key != "CustID").ToList()) c[kv.Key] = kv.Value.DeepClone();
                return Ok(null);
            });
            On("PUT", C + "/Customer/Deactivate/{id}", r =>
            {
                var c = store.List("Customers").FirstOrDefault(x => Str(x["CustID"]) == r.R("id"));
                if (c == null) return Fail("CustomerNotFound");
                c["Active"] = false;
                return Ok(null);
            });
            On("GET", C + "/SearchCustomer/{s}", r =>
            {
                var s = r.R("s");
                var found = store.List("Customers").Where(c => Status(c, r.Q("statusType")) && (r.Q("searchType") == "Name" ? Has(Str(c["FirstName"]) + " " + Str(c["LastName"]), s)
                    : r.Q("searchType") == "ZipCode" ? Has(c["PostalCode"], s) : Has(c["Phone"], s))).Select(c => c.DeepClone()).ToList();
                if (r.Q("inclusiveSales") == "True")
                    foreach (var c in found)
                    {
                        c["PurchaseHistories"] = new JsonArray(store.List("Invoices").Where(i => Str(i["CustomerId"]) == Str(c["CustID"]) || Str(i["CustomerPhone"]) == Str(c["Phone"])).Select(History).ToArray());
                        c["LastTransaction"] = c["PurchaseHistories"].AsArray().LastOrDefault()?.DeepClone();
                    }
                return Ok(new JsonArray(found.ToArray()));
            });

            // ---- order service: invoices and the cash drawer ----
            On("POST", O + "/Invoice/SaveInvoice", r =>
            {
                var inv = r.Body.DeepClone();
                var list = store.Db["Invoices"].AsArray();
                var olds = list.Where(i => Str(i["InvoiceNumber"]) == Str(inv["InvoiceNumber"])).ToList();
                // Voiding a ticket puts its sold lines back in stock (lines voided one by one were added back already).
                if ((int)Dec(inv["InvoiceType"]) == 3 && olds.All(i => (int)Dec(i["InvoiceType"]) != 3))
                    foreach (var line in inv["InvoiceItems"]?.AsArray().Where(l => (int)Dec(l["InvoiceType"]) == 1) ?? Enumerable.Empty<JsonNode>())
                        if (store.List("Products").FirstOrDefault(p => Str(p["SkuCode"]) == Str(line["SKUCode"])) is JsonNode p)
                            p["Quantity"] = Dec(p["Quantity"]) + Dec(line["Qty"]);
                foreach (var old in olds) list.Remove(old);
                list.Add(inv);
                return Ok(new JsonObject { ["totalCashDrops"] = CashTotal(store) });
            });
            On("GET", O + "/Invoice/GetOrderByInvoiceNo/{no}", r => Ok(store.List("Invoices").FirstOrDefault(i =>
                Str(i["InvoiceNumber"]) == r.R("no") && (r.Q("InvoiceType") == "" || Str(i["PostedStatus"]) == r.Q("InvoiceType")))));
            IEnumerable<JsonNode> Invoices(Req r) => store.List("Invoices").Where(i =>
                (r.QInt("postedStatus") == 0 || Listed(i) == r.QInt("postedStatus")) &&
                (r.QInt("invoiceType") == 0 || (int)Dec(i["InvoiceType"]) == r.QInt("invoiceType"))).Reverse();
            On("GET", O + "/Invoice/GetInvoiceBylocationId/{loc}", r => Ok(Page(Invoices(r).Where(i => Str(i["LocationId"]) == r.R("loc")).Select(History), r)));
            On("GET", O + "/Invoice/SearchInvoice/{s}", r =>
            {
                var key = r.Q("searchType") == "CustomerName" ? "CustomerName" : r.Q("searchType") == "CustomerPhone" ? "CustomerPhone" : "InvoiceNumber";
                return Ok(Page(Invoices(r).Where(i => Has(i[key], r.R("s"))).Select(History), r));
            });
            On("POST", O + "/CashDrawer/CreateCashDrawer", r =>
            {
                var d = r.Body.DeepClone();
                var id = Guid.NewGuid().ToString();
                d["CashDrawerId"] = id;
                store.Db["CashDrawers"].AsArray().Add(d);
                return Ok(new JsonObject { ["Id"] = id, ["TotalCashDrops"] = CashTotal(store) });
            });
        }

        /// <summary>The business with its locations, as BusinessSetup lists are read.</summary>
        private static JsonNode BusinessSetup(Store store)
        {
            var b = store.Db["Business"].DeepClone();
            b["Locations"] = new JsonArray(store.Locations.Select(l => (JsonNode)new JsonObject { ["LocationSetup"] = l.DeepClone() }).ToArray());
            return b;
        }

        /// <summary>
        /// Cash in the drawer: cash tenders (less change given, which the app keeps on the invoice)
        /// minus cash returns on every saved invoice, plus every cash drawer entry (drops and payouts arrive negative).
        /// </summary>
        private static decimal CashTotal(Store store)
        {
            decimal total = 0;
            foreach (var i in store.List("Invoices"))
            {
                var tenders = i["Tenders"]?.AsArray() ?? new JsonArray();
                foreach (var t in tenders)
                {
                    var type = (int)Dec(t["TenderType"]);
                    if (type == 0) total += Dec(t["Amount"]);
                    if (type == 1) total -= Dec(t["Amount"]);
                }
                if (tenders.Any(t => (int)Dec(t["TenderType"]) == 0)) total -= Dec(i["Change"]);
            }
            return total + store.List("CashDrawers").Sum(d => Dec(d["Amount"]));
        }

        /// <summary>An invoice as the PurchaseHistory rows of the invoice lists.</summary>
        // Held tickets (PostedStatus 3) are listed with the drafts, which the app resumes.
        private static int Listed(JsonNode i) => (int)Dec(i["PostedStatus"]) == 3 ? 1 : (int)Dec(i["PostedStatus"]);

        private static JsonNode History(JsonNode i) => new JsonObject
        {
            ["InvoiceNumber"] = Str(i["InvoiceNumber"]), ["PostedStatus"] = Listed(i), ["TransactionType"] = (int)Dec(i["InvoiceType"]),
            ["Cashier"] = Str(i["UserName"]), ["Customer"] = Str(i["CustomerName"]), ["Date"] = Str(i["Dated"]),
            ["Location"] = Str(i["LocationName"]), ["Register"] = Str(i["RegisterName"]),
            ["Discount"] = Dec(i["Discount"]), ["SubTotal"] = Dec(i["SubTotal"]), ["SalesTax"] = Dec(i["SalesTax"]),
            ["Purchase"] = Dec(i["GrandTotal"]), ["Payment"] = Dec(i["TotalPaid"]), ["LoyaltyAward"] = Dec(i["LoyaltyAward"])
        };
    }
}
