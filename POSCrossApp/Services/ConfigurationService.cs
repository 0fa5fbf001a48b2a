/*
 * Gathers configuration for the point-of-sale app. It finds a device on the local network by UDP
 * broadcast and loads US states once from an embedded JSON resource, then caches them. It calls
 * the auth and account hosts over HTTP for zip-code details, function-button categories and button
 * edits, and it builds the main menu in code. The HTTP methods share one pattern: return
 * NoInternet when GlobalVariables reports no connection, call AddToken, send the request, then map
 * the HTTP status and the body's Success and Data fields to a CustomResponse with a fixed error
 * code. Timeouts map to TimeOut, and other exceptions are logged and end as InternalError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http;
using Xamarin.Forms;
using System.Net.Sockets;

namespace POSCrossApp.Services
{
    /// <summary>
    /// Implements IConfigurationService on top of ApiHelper. The only per-instance state is the
    /// USStates cache; the HTTP methods read the GlobalVariables singleton for host, connection
    /// state and business on every call.
    /// </summary>
    public class ConfigurationService : ApiHelper, IConfigurationService
    {
        /// <summary>
        /// Filled by GetUSStates on its first successful read and returned as-is afterwards; an
        /// empty list means the states have not been loaded yet.
        /// </summary>
        public List<State> USStates { get; set; }

        public ConfigurationService()
        {
            // Starts empty so the Any() check in GetUSStates never meets null on the first call.
            USStates = new List<State>();
        }

        /// <summary>
        /// Sends "Who has &lt;deviceId&gt;" to the given port and listens for replies for about
        /// five seconds, returning (address, true) when a reply names the device. With no await,
        /// the method runs synchronously on the caller's thread, including the wait, and the
        /// cancellationToken is not consulted.
        /// </summary>
        public async Task<Tuple<string, bool>> DescoverDevice(int port, string deviceId, CancellationToken cancellationToken)
        {
            // Default answer if nothing arrives in time or any step throws: empty text and false.
            Tuple<string, bool> response = Tuple.Create("", false);

            try
            {
                // Bound at once (any free port): the receive loop below may run before the send.
                UdpClient udpClient = new UdpClient(0);
                // Receive takes this as a ref argument and overwrites it with each sender's
                // endpoint; the Any address and port here only seed it.
                IPEndPoint groupEP = new IPEndPoint(IPAddress.Any, port);

                // The listener loop runs on a pool thread and has no exit of its own; it stops
                // only if Receive throws, and the outer method stops waiting for it after the
                // timeout below.
                var task = Task.Run(async () => {
                    while (true)
                    {
                        // Blocks until a datagram arrives on the client's bound port.
                        var received = udpClient.Receive(ref groupEP);
                        var responseString = Encoding.UTF8.GetString(received);

                        if (responseString.Contains(deviceId + " is at:"))
                        {
                            var ipAddress = responseString.Substring(responseString.IndexOf(':') + 1);

                            System.Console.WriteLine("Found DC Direct at: " + ipAddress);

                            response = Tuple.Create(ipAddress, true);
                        }
                        else
                        {
                            // Every non-matching datagram overwrites response, so the value
                            // returned is what the last datagram before the wait ended produced,
                            // even if an earlier one matched.
                            response = Tuple.Create(responseString, false);
                        }
                    }

                });

                // The query the device is expected to answer with text of the form "<deviceId> is
                // at:<address>".
                byte[] broadcastMessage = Encoding.UTF8.GetBytes("Who has " + deviceId);
                // The target is the POS_DISCOVERY_ADDRESS environment variable when it is set,
                // otherwise the limited broadcast address, on the same port the caller gave.
                udpClient.Send(broadcastMessage, broadcastMessage.Length, System.Environment.GetEnvironmentVariable("POS_DISCOVERY_ADDRESS") ?? "255.255.255.255", port);

                // Waits at most 5000 ms. If the listener faulted, Wait throws an
                // AggregateException, which the catch below absorbs, so the last stored response
                // is still returned.
                task.Wait(5000);

            }
            catch (Exception ex)
            {
            }

            return response;
        }

        /// <summary>
        /// Returns the cached states when present. Otherwise it reads the embedded resource on a
        /// pool thread, parses it as a State array and caches the result.
        /// </summary>
        public async Task<List<State>> GetUSStates()
        {
            // A cache hit returns the same list instance held in USStates, so all later callers
            // share it.
            if (USStates.Any())
                return USStates;

            return await Task.Run(() =>
            {
                // The resource is looked up by its full manifest name in the assembly that
                // contains App.
                string jsonFileContent = JsonClient.ReadResource(typeof(App).GetTypeInfo().Assembly, "POSCrossApp.Utilities.states.json");

                // An empty or missing resource yields an empty list and leaves the cache empty, so
                // the next call tries the read again.
                if (!string.IsNullOrEmpty(jsonFileContent))
                {
                    var states = JsonClient.Deserialize<State[]>(jsonFileContent);
                    // The cache and the return value are two separate lists built from the same
                    // array.
                    USStates = states.ToList();

                    return states.ToList();
                }

                return new List<State>();
            });
        }

        /// <summary>
        /// Looks up details for a zip code on the auth host with GET. Returns the parsed ZipInfo,
        /// or an empty one, paired with a CustomResponse whose ErrorCode and ResponseCode describe
        /// how the call ended.
        /// </summary>
        public async Task<Tuple<ZipInfo, CustomResponse>> ZipInfoService(int zipCode, CancellationToken cancellationToken)
        {
            // Code starts as "" so every return made before a body is read still carries a
            // non-null Message.
            CustomRequest response = new CustomRequest { Code = "" };

            // The zip is formatted as an int, so a value of 2134 goes out as
            // ".../ZipInfoService/2134" with no leading zero.
            string path = $"{GlobalVariables.Instance.GetHost(Hosts.AuthHost)}/ZipInfoService/{zipCode}";

            ZipInfo zipInfo = new ZipInfo();

            try
            {
                // The offline check comes before any network work and returns PA0005 / NoInternet
                // with an empty ZipInfo.
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
                }

                // Called before every request in this class, with the business name taken from
                // GlobalVariables.
                AddToken(GlobalVariables.Instance.BusinessName, true);

                // The caller's token is not passed to this GET, so it only matters in the catch
                // filter below.
                using (var responseMessage = await ApiClient.GetAsync(path))
                {
                    // A 401 is checked before the body is read and returns PA0001 / UnAuthorized.
                    if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                    }

                    var jsonContent = await responseMessage.Content.ReadAsStringAsync();

                    // The body is parsed into CustomRequest whatever the status, so non-2xx
                    // replies can still supply Code as the Message. An empty body gives a default
                    // CustomRequest.
                    response = !string.IsNullOrEmpty(jsonContent) ? JsonConvert.DeserializeObject<CustomRequest>(jsonContent.ToString()) : new CustomRequest();

                    // Outcomes: non-2xx gives PA0002 ServerError; 2xx with Success not true gives
                    // PA0007 ServerError; Success with null Data gives PA0008 NotFound; Success
                    // with Data gives PA0004 Success.
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        if(response.Success == true)
                        {
                            if(response.Data != null)
                            {
                                // Data is turned back into JSON text with ToString and parsed
                                // again as ZipInfo; if that text is empty, a fresh ZipInfo is used
                                // instead.
                                zipInfo = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<ZipInfo>(response.Data.ToString()) : new ZipInfo();

                                return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });      
                            }

                            return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = response.Code });
                        }
                        else
                        {
                            return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                        }                        
                    }
                    else
                    {
                        return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // An HttpClient timeout surfaces as TaskCanceledException while the caller's token
                // is not cancelled. That case and TimeoutException both end here as PA0003 /
                // TimeOut.
                return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code });
            }
            catch (Exception ex)
            {
                // Any other exception is logged and falls through to PA0006 / InternalError. This
                // includes a cancellation the caller requested and a JSON parse error.
                await LogClient.Error(ex);
            }

            // Reached only after the general catch has logged an exception.
            return Tuple.Create(zipInfo, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code });
        }

        /// <summary>
        /// Fetches the function-button categories for the current register from the account host.
        /// Result handling matches ZipInfoService, with a List&lt;FunctionCategory&gt; in place of
        /// ZipInfo.
        /// </summary>
        public async Task<Tuple<List<FunctionCategory>, CustomResponse>> GetFunctionButtonCategories(CancellationToken cancellationToken)
        {
            CustomRequest response = new CustomRequest { Code = "" };

            string path = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetBusinessFunctionCategory";

            List<FunctionCategory> functionButtons = new List<FunctionCategory>();

            try
            {
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
                }

                AddToken(GlobalVariables.Instance.BusinessName, true);

                // The POST body is a KeyValue of the register id as text and StageLevel.Register,
                // serialized with Json.NET. If Business or its Register is null, this line throws
                // and ends in the general catch as InternalError. Here the caller's token is
                // passed, so a requested cancellation aborts the request.
                using (var responseMessage = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(new KeyValue<string, StageLevel>(GlobalVariables.Instance.Business.Register.RegisterId.ToString(), StageLevel.Register)), Encoding.UTF8), cancellationToken))
                {
                    if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                    }

                    var jsonContent = await responseMessage.Content.ReadAsStringAsync();

                    response = !string.IsNullOrEmpty(jsonContent) ? JsonConvert.DeserializeObject<CustomRequest>(jsonContent.ToString()) : new CustomRequest();

                    if (responseMessage.IsSuccessStatusCode)
                    {
                        if (response.Success == true)
                        {
                            if (response.Data != null)
                            {
                                // Same re-parse of the Data text as in ZipInfoService, here into a
                                // list of categories.
                                functionButtons = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<FunctionCategory>>(response.Data.ToString()) : new List<FunctionCategory>();

                                return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                            }

                            // Success without Data reports NotFound and returns the empty list
                            // created above.
                            return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = response.Code });
                        }
                        else
                        {
                            return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                        }
                    }
                    else
                    {
                        return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Same rule as in ZipInfoService: a timeout, or a cancellation the caller did not
                // request, maps to PA0003.
                return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code });
            }
            catch (Exception ex)
            {
                // A requested cancellation lands here, is logged, and is reported as
                // InternalError.
                await LogClient.Error(ex);
            }

            return Tuple.Create(functionButtons, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code });
        }

        /// <summary>
        /// Sends the edited button as JSON with PUT. Only the HTTP status and the body's Success
        /// flag decide the result; any Data in the reply is ignored.
        /// </summary>
        public async Task<CustomResponse> EditFunctionButton(FunctionBut btn, CancellationToken cancellationToken)
        {
            CustomRequest response = new CustomRequest { Code = "" };

            string path = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/EditBusinessFunctionButton";

            try
            {
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    return new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code };
                }

                AddToken(GlobalVariables.Instance.BusinessName, true);

                // The whole FunctionBut is serialized as the body, and the caller's token can
                // abort the request.
                using (var responseMessage = await ApiClient.PutAsync(path, new StringContent(JsonConvert.SerializeObject(btn), Encoding.UTF8), cancellationToken))
                {
                    if (responseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code };
                    }

                    var jsonContent = await responseMessage.Content.ReadAsStringAsync();

                    response = !string.IsNullOrEmpty(jsonContent) ? JsonConvert.DeserializeObject<CustomRequest>(jsonContent.ToString()) : new CustomRequest();

                    if (responseMessage.IsSuccessStatusCode)
                    {
                        // There is no NotFound case here: a 2xx with Success true gives PA0004
                        // even when Data is empty.
                        if (response.Success == true)
                        {
                            return new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code };
                        }
                        else
                        {
                            return new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code };
                        }
                    }
                    else
                    {
                        return new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code };
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code };
            }
            catch (Exception ex)
            {
                await LogClient.Error(ex);
            }

            // Reached only after the general catch has logged an exception.
            return new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code };
        }

        /// <summary>
        /// Builds the main menu entirely in code, without any request, and pairs it with a bare
        /// ResponseCode instead of a CustomResponse.
        /// </summary>
        public async Task<Tuple<MainMenuConfiguration, ResponseCode>> GetMainMenuConfiguration(CancellationToken cancellationToken)
        {
            MainMenuConfiguration mainMenuConfiguration = new MainMenuConfiguration();

            try
            {
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    // When offline, returns the empty configuration with NoInternet, although
                    // nothing below uses the network.
                    return Tuple.Create(mainMenuConfiguration, ResponseCode.NoInternet);
                }

                // LogOffButton and the Order 9 menu entry use the same Icon string and
                // TextResourceKey.
                mainMenuConfiguration.LogOffButton = new ButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.Action01,
                    Icon = "\uDB81\uDC25",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENULOGOUT
                };

                // Both top buttons use Action01 and allow all three roles.
                mainMenuConfiguration.MenuButton = new ButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.Action01,
                    Icon = "\uDB80\uDF5C",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUMENU
                };

                // Entries are added in the same sequence as their Order values, 1 to 12, and every
                // entry allows admin, cashier and manager.
                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.HomePage,
                    Icon = "\uDB80\uDEDC",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUHOME,
                    MenuType = MenuType.MainMenu,
                    Order = 1
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.InvoiceCreationPage,
                    Icon = "\uDB83\uDC4E",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUINVOICECREATION,
                    MenuType = MenuType.MainMenu,
                    Order = 2
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.InventoryPage,
                    Icon = "\uDB81\uDF56",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUINVENTORY,
                    MenuType = MenuType.MainMenu,
                    Order = 3
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.CustomerPage,
                    Icon = "\uDB80\uDC04",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUCUSTOMERS,
                    MenuType = MenuType.MainMenu,
                    Order = 4
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.InvoicePage,
                    Icon = "\uDB81\uDD72",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENIINVOICE,
                    MenuType = MenuType.MainMenu,
                    Order = 5
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.DashboardPage,
                    Icon = "\uDB82\uDC43",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUDASHBOARD,
                    MenuType = MenuType.MainMenu,
                    Order = 6
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.DiscountPage,
                    Icon = "\uDB80\uDFF0",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUDISCOUNT,
                    MenuType = MenuType.MainMenu,
                    Order = 7
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.SettingsPage,
                    Icon = "\uDB81\uDC93",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENUSETTING,
                    MenuType = MenuType.MainMenu,
                    Order = 8
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.LogOutPage,
                    Icon = "\uDB81\uDC25",
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.MAINMENULOGOUT,
                    MenuType = MenuType.MainMenu,
                    Order = 9
                });

                // Entries 10 to 12 set no Icon, so they keep the default value of
                // MenuButtonConfig.
                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.CashDropModal,
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.DROPCASHTXTHOME,
                    MenuType = MenuType.MainMenu,
                    Order = 10
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.PayOutModal,
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.PAYOUTTXTHOME,
                    MenuType = MenuType.MainMenu,
                    Order = 11
                });

                mainMenuConfiguration.MainMenu.Add(new MenuButtonConfig
                {
                    Security = new Security() { IsAllowAdmin = true, IsAllowCashier = true, IsAllowManager = true },
                    Action = ActionEnum.BusinessSetupModal,
                    IsEnabled = true,
                    IsVisible = true,
                    TextResourceKey = ResourceKey.BUSINESSTXTSETTING,
                    MenuType = MenuType.MainMenu,
                    Order = 12
                });

                // Success is returned with all twelve entries in place.
                return Tuple.Create(mainMenuConfiguration, ResponseCode.Success);
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Nothing in the try awaits or does I/O, so these catches run only if building an
                // entry throws.
                return Tuple.Create(mainMenuConfiguration, ResponseCode.TimeOut);
            }
            catch (Exception ex)
            {
                await LogClient.Error(ex);
            }

            // Reached only after the general catch, returning whatever part of the menu was built
            // before the exception.
            return Tuple.Create(mainMenuConfiguration, ResponseCode.InternalError);
        }

    }
}
