using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;

namespace POSCrossApp.Services
{
    public partial class LanguageService : ApiHelper, ILanguageService
    {

        private List<AppLangResource> EspanolResource(List<AppLangResource> data)
        {
            //lblForgotPass
            data.Add(new AppLangResource() { Resource = "Cambiar la contraseña", ResourceKey = ResourceKey.CHANGEPASSTXTHOME });

            //lblLoadingText
            data.Add(new AppLangResource() { Resource = "Cargando...", ResourceKey = ResourceKey.LOADINGGENERAL });

            //lblPleaseWait
            data.Add(new AppLangResource() { Resource = "Espere por favor", ResourceKey = ResourceKey.PLEASEWAITGENERAL });

            //entEmailAddress(PlaceHolder)
            data.Add(new AppLangResource() { Resource = "Tu correo electrónico", ResourceKey = ResourceKey.EMAILENTRYPLACEHOLDERLOGIN });

            //entEmailAddress(Text)
            data.Add(new AppLangResource() { Resource = "Tu correo electrónico", ResourceKey = ResourceKey.EMAILENTRYTEXTLOGIN });

            //btnForgotPassword
            data.Add(new AppLangResource() { Resource = "Olvidaste tu contraseña?", ResourceKey = ResourceKey.FORGOTBUTTONTEXTLOGIN });

            //btnLogin
            data.Add(new AppLangResource() { Resource = "Iniciar sesión", ResourceKey = ResourceKey.LOGINBUTTONTEXTLOGIN });

            //lblHeader(Title)
            data.Add(new AppLangResource() { Resource = "Iniciar sesión", ResourceKey = ResourceKey.PAGETITLETEXTLOGIN });

            //entPassword(PlaceHolder)
            data.Add(new AppLangResource() { Resource = "Contraseña", ResourceKey = ResourceKey.PASSWORDENTRYPLACEHOLDERLOGIN });

            //entPassword(Text)
            data.Add(new AppLangResource() { Resource = "Contraseña", ResourceKey = ResourceKey.PASSWORDENTRYTEXTLOGIN });

            //lblLoginAccount(Subtitle)
            data.Add(new AppLangResource() { Resource = "Por favor ingrese a su cuenta", ResourceKey = ResourceKey.SUBTITLELABELTEXTLOGIN });

            //lblTermsPolicy
            data.Add(new AppLangResource() { Resource = "Términos y condiciones & amp; Política de privacidad", ResourceKey = ResourceKey.TERMPRIVACYLABELTEXTLOGIN });


            //lblWelcome(Title)
            data.Add(new AppLangResource() { Resource = "Bienvenido a", ResourceKey = ResourceKey.TITLELABELTEXTLOGIN });

            //btnUseCard
            data.Add(new AppLangResource() { Resource = "Tarjeta de usuario", ResourceKey = ResourceKey.USECARDBUTTONTEXTLOGIN });

            //btnUseFinger
            data.Add(new AppLangResource() { Resource = "Usar huella digital", ResourceKey = ResourceKey.USEFINGERPRINTBUTTONTEXTLOGIN });

            //Resource barcode reader connected
            data.Add(new AppLangResource() { Resource = "Conectada", ResourceKey = ResourceKey.BARCODECONNECTEDTEXTDASHBOARD });

            //Barcode Reader
            data.Add(new AppLangResource() { Resource = "Código de barras", ResourceKey = ResourceKey.BARCODETEXTDASHBOARD });

            //Printer connected
            data.Add(new AppLangResource() { Resource = "Conectada", ResourceKey = ResourceKey.PRINTERCONNECTEDTEXTDASHBOARD });

            //Printer
            data.Add(new AppLangResource() { Resource = "Impresora", ResourceKey = ResourceKey.PRINTERTEXTDASHBOARD });

            //Card reader is connected
            data.Add(new AppLangResource() { Resource = "Conectada", ResourceKey = ResourceKey.READERCONNECTEDTEXTDASHBOARD });

            //Card Reader
            data.Add(new AppLangResource() { Resource = "Lectora", ResourceKey = ResourceKey.READERTEXTDASHBOARD });

            //Sign Up
            data.Add(new AppLangResource() { Resource = "Registrarse", ResourceKey = ResourceKey.REGISTERTEXTDASHBOARD });

            //Resource for check out button
            data.Add(new AppLangResource() { Resource = "Verificar", ResourceKey = ResourceKey.CHECKOUTBUTTONTEXTDASHBOARD });

            //Resource for Username
            data.Add(new AppLangResource() { Resource = "Nombre de usuario", ResourceKey = ResourceKey.USERNAMEMENUITEMDASHBOARD });

            //Resource for Orders
            data.Add(new AppLangResource() { Resource = "Pedidos", ResourceKey = ResourceKey.ORDERSMENUITEMDASHBOARD });

            //Resource for Inventory
            data.Add(new AppLangResource() { Resource = "Inventario", ResourceKey = ResourceKey.INVENTORYMENUITEMDASHBOARD });

            //Resource for Customers
            data.Add(new AppLangResource() { Resource = "Clientes", ResourceKey = ResourceKey.CUSTOMERSMENUITEMDASHBOARD });

            //Resource for Functions
            data.Add(new AppLangResource() { Resource = "Funciones", ResourceKey = ResourceKey.FUNCTIONSMENUITEMDASHBOARD });

            //Resource for Discounts
            data.Add(new AppLangResource() { Resource = "Descuentos.", ResourceKey = ResourceKey.DISCOUNTSMENUITEMDASHBOARD });

            //Resource for Add to cart button
            data.Add(new AppLangResource() { Resource = "Añadir al carrito", ResourceKey = ResourceKey.ADDTOCARTBUTTONTEXTPRODUCT });

            //Resource for Manufacturer
            data.Add(new AppLangResource() { Resource = "Fabricante", ResourceKey = ResourceKey.MANUFACTURERTEXTPRODUCT });

            //Resource for Department
            data.Add(new AppLangResource() { Resource = "Departamento", ResourceKey = ResourceKey.DEPARTMENTTEXTPRODUCT });

            //Resource for Description
            data.Add(new AppLangResource() { Resource = "Descripción", ResourceKey = ResourceKey.DESCRIPTIONTEXTPRODUCT });

            //Resource for SKU
            data.Add(new AppLangResource() { Resource = "SKU", ResourceKey = ResourceKey.SKUTEXTPRODUCT });

            //Resource for Vendor
            data.Add(new AppLangResource() { Resource = "Vendedora", ResourceKey = ResourceKey.VENDORTEXTPRODUCT });

            //Resource for Category
            data.Add(new AppLangResource() { Resource = "Categoría", ResourceKey = ResourceKey.CATEGORYTEXTPRODUCT });

            // Search product hint
            data.Add(new AppLangResource() { Resource = "Buscar producto", ResourceKey = ResourceKey.SEARCHPRODUCTENTRYTEXTPRODUCT });

            //Searc product Placeholder
            data.Add(new AppLangResource() { Resource = "Buscar producto ...", ResourceKey = ResourceKey.SEARCHPRODUCTENTRYPLACEHOLDERPRODUCT });

            //Resource for Hot Items
            data.Add(new AppLangResource() { Resource = "Artículos calientes", ResourceKey = ResourceKey.HOTITEMSMENUITEMPRODUCT });

            //Resource for Item Discount
            data.Add(new AppLangResource() { Resource = "Descuentos de artículos", ResourceKey = ResourceKey.ITEMDISCOUNTMENUITEMPRODUCT });

            //Resource for Sale Discount
            data.Add(new AppLangResource() { Resource = "Descuentos en facturas", ResourceKey = ResourceKey.SALEDISCOUNTMENUITEMPRODUCT });

            //Resource for Shoes
            data.Add(new AppLangResource() { Resource = "Zapatos", ResourceKey = ResourceKey.SHOESMENUITEMPRODUCT });

            //Resource for Cloths
            data.Add(new AppLangResource() { Resource = "Paños", ResourceKey = ResourceKey.CLOTHSMENUITEMPRODUCT });

            //Resource for Sunday Special
            data.Add(new AppLangResource() { Resource = "Especial Domingo", ResourceKey = ResourceKey.SUNDAYSPECIALMENUITEMPRODUCT });

            //Resource for 50% discount
            data.Add(new AppLangResource() { Resource = "50% de descuento", ResourceKey = ResourceKey.DISCOUNT50MENUITEMPRODUCT });

            //Resource for Clearance sale
            data.Add(new AppLangResource() { Resource = "Venta de liquidación", ResourceKey = ResourceKey.CLEARANCESALEMENUITEMPRODUCT });

            //Resource for More...
            data.Add(new AppLangResource() { Resource = "Más...", ResourceKey = ResourceKey.MOREMENUITEMPRODUCT });

            //Resource for Sub Total
            data.Add(new AppLangResource() { Resource = "Sub total", ResourceKey = ResourceKey.SUBTOTALTEXTCART });

            //Resource for Charge
            data.Add(new AppLangResource() { Resource = "Cargar", ResourceKey = ResourceKey.CHARGEBUTTONTEXTCART });

            //Resource for Discounts
            data.Add(new AppLangResource() { Resource = "Descuentos.", ResourceKey = ResourceKey.DISCOUNTTEXTCART });

            //Resource for Order
            data.Add(new AppLangResource() { Resource = "Pedido", ResourceKey = ResourceKey.ORDERTEXTCART });

            //Resource for Save
            data.Add(new AppLangResource() { Resource = "Ahorrar", ResourceKey = ResourceKey.SAVEBUTTONTEXTCART });

            //Resource for Tax
            data.Add(new AppLangResource() { Resource = "Impuesto", ResourceKey = ResourceKey.TAXTEXTCART });

            //Resource for Search Customer
            data.Add(new AppLangResource() { Resource = "Buscar cliente", ResourceKey = ResourceKey.SEARCHCUSTOMERTEXTCART });

            //Resource for sign out
            data.Add(new AppLangResource() { Resource = "Cerrar sesión", ResourceKey = ResourceKey.MAINMENULOGOUT });

            //Resource for menu
            data.Add(new AppLangResource() { Resource = "Menú", ResourceKey = ResourceKey.MAINMENUMENU });

            //Resource for Home
            data.Add(new AppLangResource() { Resource = "Hogar", ResourceKey = ResourceKey.MAINMENUHOME });

            //Resource for Invoice Creation
            data.Add(new AppLangResource() { Resource = "Crear factura", ResourceKey = ResourceKey.MAINMENUINVOICECREATION });

            //Resource for Inventory
            data.Add(new AppLangResource() { Resource = "Inventario", ResourceKey = ResourceKey.MAINMENUINVENTORY });

            //Resource for Customers
            data.Add(new AppLangResource() { Resource = "Clientes", ResourceKey = ResourceKey.MAINMENUCUSTOMERS });

            //Resource for Invoice
            data.Add(new AppLangResource() { Resource = "Facturas", ResourceKey = ResourceKey.MAINMENIINVOICE });

            //Resource for Dashboard
            data.Add(new AppLangResource() { Resource = "Tablero", ResourceKey = ResourceKey.MAINMENUDASHBOARD });

            //Resource for discounts
            data.Add(new AppLangResource() { Resource = "Descuentos.", ResourceKey = ResourceKey.MAINMENUDISCOUNT });

            //Resource for Setting
            data.Add(new AppLangResource() { Resource = "Ajustes", ResourceKey = ResourceKey.MAINMENUSETTING });

            //Resource for Save in Setting txt
            data.Add(new AppLangResource() { Resource = "Salvar", ResourceKey = ResourceKey.SAVETXTSETTING });

            //Resource for Setting in Title 
            data.Add(new AppLangResource() { Resource = "Ajustes", ResourceKey = ResourceKey.PAGETITLESETTING });

            //Resource for Business in Setting txt
            data.Add(new AppLangResource() { Resource = "Negocio", ResourceKey = ResourceKey.BUSINESSTXTSETTING });

            //Resource for Location in Setting txt
            data.Add(new AppLangResource() { Resource = "Localización", ResourceKey = ResourceKey.LOCATIONTXTSETTING });

            //Resource for Register in Setting txt
            data.Add(new AppLangResource() { Resource = "Registrarse", ResourceKey = ResourceKey.REGISTERTXTSETTING });

            //Resource for Invoice Handling in txt
            data.Add(new AppLangResource() { Resource = "Manejo de facturas", ResourceKey = ResourceKey.INVOICEHANDTXTSETTING });

            //Resource for Tax in Setting Txt
            data.Add(new AppLangResource() { Resource = "Impuesto", ResourceKey = ResourceKey.TAXTXTSETTING });

            //Resource for Printing in Setting Txt
            data.Add(new AppLangResource() { Resource = "Impresión", ResourceKey = ResourceKey.PRINTINGTXTSETTING });

            //Resource for Cash Drawer in Setting txt
            data.Add(new AppLangResource() { Resource = "Cajón de dinero", ResourceKey = ResourceKey.CASHDRAWERTXTSETTING });

            //Resource for Cash Drop in Setting Txt
            data.Add(new AppLangResource() { Resource = "Gota de efectivo", ResourceKey = ResourceKey.CASHDROPTXTSETTING });

            //Resource for Security in Setting Txt
            data.Add(new AppLangResource() { Resource = "Seguridad", ResourceKey = ResourceKey.SECURITYTXTSETTING });

            //Resource for Tender in Setting Txt
            data.Add(new AppLangResource() { Resource = "Tierna", ResourceKey = ResourceKey.TENDERTXTSETTING });

            //Resource for VTI in Setting Txt
            data.Add(new AppLangResource() { Resource = "VTI", ResourceKey = ResourceKey.VTITXTSETTING });

            //Resource for Language in Setting Txt
            data.Add(new AppLangResource() { Resource = "Idioma", ResourceKey = ResourceKey.LANGTXTSETTING });

            //Resource for Business Information in Setting Txt
            data.Add(new AppLangResource() { Resource = "Información comercial", ResourceKey = ResourceKey.BUSINFOTXTSETTING });

            //Resource for Location Information in Setting Txt
            data.Add(new AppLangResource() { Resource = "Información de ubicación", ResourceKey = ResourceKey.LOCINFOTXTSETTING });

            //Resource for Register Information in Setting Txt
            data.Add(new AppLangResource() { Resource = "Información de registro", ResourceKey = ResourceKey.REGINFOTXTSETTING });

            //Resource for Invoice Handling Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuración de facturas", ResourceKey = ResourceKey.INVHANDCONFIGTXTSETTING });

            //Resource for Tax Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuración de impuestos", ResourceKey = ResourceKey.TAXCONFIGTXTSETTING });

            //Resource for Printing Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuración de impresión", ResourceKey = ResourceKey.PRINTINGCONFIGTXTSETTING });

            //Resource for Cash Drawer Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuración del cajón de efectivo", ResourceKey = ResourceKey.CASHDRAWCONFIGTXTSETTING });

            //Resource for Cash Drop Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuración de Cash Drop", ResourceKey = ResourceKey.CASHDROPCONFIGTXTSETTING });

            //Resource for Security Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuración de seguridad", ResourceKey = ResourceKey.SECURITYCONFIGTXTSETTING });

            //Resource for Tender Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuración de licitación", ResourceKey = ResourceKey.TNDRCONFIGTXTSETTING });

            //Resource for VTI Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "VTI Configuración", ResourceKey = ResourceKey.VTICONFIGTXTSETTING });

            //Resource for Language Configuration in Setting Txt
            data.Add(new AppLangResource() { Resource = "Configuartion de idioma", ResourceKey = ResourceKey.LANGCONFIGTXTSETTING });

            //Resource for Location Name in Setting Txt
            data.Add(new AppLangResource() { Resource = "Nombre del lugar", ResourceKey = ResourceKey.LOCNAMETXTSETTING });

            //Resource for Phone no. in Setting Txt
            data.Add(new AppLangResource() { Resource = "Telefono no.", ResourceKey = ResourceKey.PHONETXTSETTING });

            //Resource for Address in Setting Txt
            data.Add(new AppLangResource() { Resource = "Dirección", ResourceKey = ResourceKey.ADDRESSTXTSETTING });

            //Resource for City in Setting Txt
            data.Add(new AppLangResource() { Resource = "Ciudad", ResourceKey = ResourceKey.CITYTXTSETTING });

            //Resource for State in Setting Txt
            data.Add(new AppLangResource() { Resource = "Estado", ResourceKey = ResourceKey.STATETXTSETTING });

            //Resource for Zip code in Setting Txt
            data.Add(new AppLangResource() { Resource = "Código postal", ResourceKey = ResourceKey.ZIPTXTSETTING });

            //Resource for Country in Setting Txt
            data.Add(new AppLangResource() { Resource = "País", ResourceKey = ResourceKey.COUNTRYTXTSETTING });

            //Resource for Register Name in Setting Txt
            data.Add(new AppLangResource() { Resource = "Nombre de registro", ResourceKey = ResourceKey.REGNAMETXTSETTING });

            //Resource for Printer in Setting
            data.Add(new AppLangResource() { Resource = "Impresora", ResourceKey = ResourceKey.PRINTERTXTSETTING });

            //Resource for Printer Name in Setting
            data.Add(new AppLangResource() { Resource = "Nombre de la impresora", ResourceKey = ResourceKey.PRINTERNAMETXTSETTING });

            //Resource for Type in Setting
            data.Add(new AppLangResource() { Resource = "Escribe", ResourceKey = ResourceKey.TYPETXTSETTING });

            //Resource for Select Device in Setting
            data.Add(new AppLangResource() { Resource = "Seleccione el dispositivo", ResourceKey = ResourceKey.SELECTDEVICETXTSETTING });

            //Resource for IP address in Setting
            data.Add(new AppLangResource() { Resource = "Dirección IP", ResourceKey = ResourceKey.IPADDRESSTXTSETTING });

            //Resource for Port no. in Setting
            data.Add(new AppLangResource() { Resource = "Puerto No.", ResourceKey = ResourceKey.PORTTXTSETTING });

            //Resource for Cash Void limit in Setting
            data.Add(new AppLangResource() { Resource = "Límite nulo de efectivo", ResourceKey = ResourceKey.CASHVOIDLMTTXTSETTING });

            //Resource for Percentage of Maximum Discount in Setting
            data.Add(new AppLangResource() { Resource = "Porcentaje de descuento máximo", ResourceKey = ResourceKey.MAXDISCPERTXTSETTING });

            //Resource for Flat of Maximum Discount in Setting
            data.Add(new AppLangResource() { Resource = "Plano de descuento máximo", ResourceKey = ResourceKey.MAXDISCFLATTXTSETTING });

            //Resource for Maximum Line Item Price in Setting
            data.Add(new AppLangResource() { Resource = "Precio máximo de artículo de línea", ResourceKey = ResourceKey.MAXLINITMPRTXTSETTING });

            //Resource for Allow Item Discount in Setting
            data.Add(new AppLangResource() { Resource = "Permitir descuento de artículo", ResourceKey = ResourceKey.ALLOWITMDISCTXTSETTING });

            //Resource for Allow Invoice Discount in Setting
            data.Add(new AppLangResource() { Resource = "Permitir descuento en factura", ResourceKey = ResourceKey.ALLOWINVDISCTXTSETTING });

            //Resource for Override Item Discount in Setting
            data.Add(new AppLangResource() { Resource = "Anular el descuento del artículo si se aplica el descuento en la factura", ResourceKey = ResourceKey.OVERRIDEITMDISCTXTSETTING });

            //Resource for Tax Rate 1 in Setting
            data.Add(new AppLangResource() { Resource = "Tasa de impuesto 1", ResourceKey = ResourceKey.TAXRATE1TXTSETTING });

            //Resource for Tax Rate 2 in Setting
            data.Add(new AppLangResource() { Resource = "Tasa de impuesto 2", ResourceKey = ResourceKey.TAXRATE2TXTSETTING });

            //Resource for Tax Rate 3 in Setting
            data.Add(new AppLangResource() { Resource = "Tasa de impuesto 3", ResourceKey = ResourceKey.TAXRATE3TXTSETTING });

            //Resource for Enable Receipt Printing in Setting
            data.Add(new AppLangResource() { Resource = "Habilitar la impresión de recibos", ResourceKey = ResourceKey.ENABLERECPRINTXTSETTING });

            //Resource for Enable Electronic Payment Printing in Setting
            data.Add(new AppLangResource() { Resource = "Habilitar la impresión de pagos electrónicos", ResourceKey = ResourceKey.ENABLEELECPAYPRINTXTSETTING });

            //Resource for Enable Cash Drop Printing in Setting
            data.Add(new AppLangResource() { Resource = "Habilitar la impresión de efectivo", ResourceKey = ResourceKey.ENABLECASHDROPPRINTXTSETTING });

            //Resource for Enable Payout Printing in Setting
            data.Add(new AppLangResource() { Resource = "Habilitar la impresión Payout", ResourceKey = ResourceKey.ENABLEPAYOUTPRINTXTSETTING });

            //Resource for Show void items on receipt printing in Setting
            data.Add(new AppLangResource() { Resource = "Mostrar elementos nulos en la impresión de recibos", ResourceKey = ResourceKey.SHOWVOIDITMSONRECTXTSETTING });

            //Resource for Footer text in Setting
            data.Add(new AppLangResource() { Resource = "Texto de pie de página", ResourceKey = ResourceKey.FOOTERTXTSETTING });

            //Resource for Use Cash Drawer in Setting
            data.Add(new AppLangResource() { Resource = "Usar cajón de efectivo", ResourceKey = ResourceKey.USECASHDRAWTXTSETTING });

            //Resource for Open cash drawer on cash transactions in Setting
            data.Add(new AppLangResource() { Resource = "Abrir caja de efectivo en transacciones en efectivo", ResourceKey = ResourceKey.OPNCASHDRAWONCASHTRANTXTSETTING });

            //Resource for Open cash drawer on cash drop in Setting
            data.Add(new AppLangResource() { Resource = "Abrir cajón de efectivo en efectivo", ResourceKey = ResourceKey.OPNCASHDRAWONCASHDROPTXTSETTING });

            //Resource for Open cash drawer on payout in Setting
            data.Add(new AppLangResource() { Resource = "Abrir cajón de efectivo en Payout", ResourceKey = ResourceKey.OPNCASHDRAWONPAYOUTTXTSETTING });

            //Resource for Cash Drop Threshold in Setting
            data.Add(new AppLangResource() { Resource = "Umbral de caída de efectivo", ResourceKey = ResourceKey.CASHDROPTHRESTXTSETTING });

            //Resource for Cash Drop Warning Limit in Setting
            data.Add(new AppLangResource() { Resource = "Límite de advertencia de caída de efectivo", ResourceKey = ResourceKey.CASHDROPWARNINLIMTTXTSETTING });

            //Resource for Lock invoice Creation at in Setting
            data.Add(new AppLangResource() { Resource = "Bloquear creación de factura en", ResourceKey = ResourceKey.LOCKINVCREATIONTXTSETTING });

            //Resource for Enable login by username/password in Setting
            data.Add(new AppLangResource() { Resource = "Habilitar inicio de sesión por nombre de usuario / contraseña", ResourceKey = ResourceKey.ENABLELOGINUPTXTSETTING });

            //Resource for Enable login by Card in Setting
            data.Add(new AppLangResource() { Resource = "Habilitar inicio de sesión con tarjeta", ResourceKey = ResourceKey.ENABLELOGINCARDTXTSETTING });

            //Resource for Enable login by Fp in Setting
            data.Add(new AppLangResource() { Resource = "Habilitar el inicio de sesión con huella digital", ResourceKey = ResourceKey.ENABLELOGINFPTXTSETTING });

            //Resource for Allow cash transactions in Setting
            data.Add(new AppLangResource() { Resource = "Permitir transacciones en efectivo", ResourceKey = ResourceKey.ALLOWCASHTRANSTXTSETTING });

            //Resource for Allow debit card transactions in Setting
            data.Add(new AppLangResource() { Resource = "Permitir transacciones con tarjeta de débito", ResourceKey = ResourceKey.ALLOWDEBITCARDTRANSTXTSETTING });

            //Resource for Allow credit card transactions in Setting
            data.Add(new AppLangResource() { Resource = "Permitir transacciones con tarjeta de crédito", ResourceKey = ResourceKey.ALLOWCREDITCARDTRANSTXTSETTING });

            //Resource for Allow Checks in Setting
            data.Add(new AppLangResource() { Resource = "Permitir cheques", ResourceKey = ResourceKey.ALLOWCHECKSTXTSETTING });

            //Resource for VTI Method in Setting
            data.Add(new AppLangResource() { Resource = "VTI Método", ResourceKey = ResourceKey.VTIMETHODTXTSETTING });

            //Resource for TCP Client in Setting
            data.Add(new AppLangResource() { Resource = "Cliente TCP", ResourceKey = ResourceKey.TCPCLIENTTXTSETTING });

            //Resource for Customers
            data.Add(new AppLangResource() { Resource = "Clientes", ResourceKey = ResourceKey.CUSTOMERSTXTHOME });

            //Resource for Invoices
            data.Add(new AppLangResource() { Resource = "Facturas", ResourceKey = ResourceKey.INVOICESTXTHOME });

            //Resource for Discounts
            data.Add(new AppLangResource() { Resource = "Descuentos", ResourceKey = ResourceKey.DISCOUNTSTXTHOME });

            //Resource for Drop Cash
            data.Add(new AppLangResource() { Resource = "Caída de efectivo", ResourceKey = ResourceKey.DROPCASHTXTHOME });

            //Resource for Payout
            data.Add(new AppLangResource() { Resource = "Pagar", ResourceKey = ResourceKey.PAYOUTTXTHOME });

            //Resource for Setting
            data.Add(new AppLangResource() { Resource = "Ajustes", ResourceKey = ResourceKey.SETTINGSTXTHOME });

            //Resource for Logout
            data.Add(new AppLangResource() { Resource = "Cerrar sesión", ResourceKey = ResourceKey.LOGOUTTXTHOME });

            //Resource for Create Invoice
            data.Add(new AppLangResource() { Resource = "Crear factura", ResourceKey = ResourceKey.CREATEINVOICETXTHOME });

            //Resource for Inventory
            data.Add(new AppLangResource() { Resource = "Inventario", ResourceKey = ResourceKey.INVENTORYTXTHOME });

            //Resource for Dashboard
            data.Add(new AppLangResource() { Resource = "Tablero", ResourceKey = ResourceKey.GOTODASHBOARDTXTHOME });

            //Resource for Add btn in Customers
            data.Add(new AppLangResource() { Resource = "Agregar cliente", ResourceKey = ResourceKey.ADDCUSTBTNCUSTOMERS });

            //Resource for cashier in Customers
            data.Add(new AppLangResource() { Resource = "Cajero", ResourceKey = ResourceKey.CASHIERTXTCUSTOMERS });

            //Resource for city in Customers
            data.Add(new AppLangResource() { Resource = "Ciudad", ResourceKey = ResourceKey.CITYTXTCUSTOMERS });

            //Resource for Create Invoice btn in Customers
            data.Add(new AppLangResource() { Resource = "Crear factura", ResourceKey = ResourceKey.CREATEINVOICEBTNCUSTOMERS });

            //Resource for customer detail title in Customers
            data.Add(new AppLangResource() { Resource = "Detalle del cliente", ResourceKey = ResourceKey.CUSTDETAILTITLECUSTOMERS });

            //Resource for date in Customers
            data.Add(new AppLangResource() { Resource = "Fecha", ResourceKey = ResourceKey.DATETXTCUSTOMERS });

            //Resource for Details in Customers
            data.Add(new AppLangResource() { Resource = "Detalle", ResourceKey = ResourceKey.DETAILTXTCUSTOMERS });

            //Resource for Deactive in Customers
            data.Add(new AppLangResource() { Resource = "Desactivar", ResourceKey = ResourceKey.DEACTIVETXTCUSTOMERS });

            //Resource for Discount in Customers
            data.Add(new AppLangResource() { Resource = "Descuento", ResourceKey = ResourceKey.DISCOUNTTXTCUSTOMERS });

            //Resource for Email Address in Customers
            data.Add(new AppLangResource() { Resource = "Dirección de correo electrónico", ResourceKey = ResourceKey.EMAILTXTCUSTOMERS });

            //Resource for First Name in Customers
            data.Add(new AppLangResource() { Resource = "Primer nombre", ResourceKey = ResourceKey.FIRSTNAMETXTCUSTOMERS });

            //Resource for Grand Total in Customers
            data.Add(new AppLangResource() { Resource = "Gran total", ResourceKey = ResourceKey.GRANDTOTALCUSTOMERS });

            //Resource for Image  in Customers
            data.Add(new AppLangResource() { Resource = "Imagen", ResourceKey = ResourceKey.IMAGETXTCUSTOMERS });

            //Resource for Invoice no. in Customers
            data.Add(new AppLangResource() { Resource = "Número de factura.", ResourceKey = ResourceKey.INVNOTXTCUSTOMERS });

            //Resource for Last Name in Customers
            data.Add(new AppLangResource() { Resource = "Apellido", ResourceKey = ResourceKey.LASTNAMETXTCUSTOMERS });

            //Resource for Name in Customers
            data.Add(new AppLangResource() { Resource = "Nombre", ResourceKey = ResourceKey.NAMETXTCUSTOMERS });

            //Resource for Page Title in Customers
            data.Add(new AppLangResource() { Resource = "Clientes", ResourceKey = ResourceKey.PAGETITLECUSTOMERS });

            //Resource for Phone in Customers
            data.Add(new AppLangResource() { Resource = "Número de teléfono.", ResourceKey = ResourceKey.PHONETXTCUSTOMERS });

            //Resource for Puchase Level in Customers
            data.Add(new AppLangResource() { Resource = "Nivel de compra", ResourceKey = ResourceKey.PURCHASELVLTXTCUSTOMERS });

            //Resource for Save btn in Customers
            data.Add(new AppLangResource() { Resource = "Ahorrar", ResourceKey = ResourceKey.SAVEBTNCUSTOMERS });

            //Resource for Search cus in Customers
            data.Add(new AppLangResource() { Resource = "Buscar clientes...", ResourceKey = ResourceKey.SEARCHCUSPLACEHOLDERCUSTOMERS });

            //Resource for Status in Customers
            data.Add(new AppLangResource() { Resource = "Estado", ResourceKey = ResourceKey.STATUSTXTCUSTOMERS });

            //Resource for Sub Total in Customers
            data.Add(new AppLangResource() { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTXTCUSTOMERS });

            //Resource for Zip code in Customers
            data.Add(new AppLangResource() { Resource = "Código postal", ResourceKey = ResourceKey.ZIPTXTCUSTOMERS });
        
            //Resource for By Phone in Customers
            data.Add(new AppLangResource() { Resource = "Por teléfono", ResourceKey = ResourceKey.BYPHONETXTCUSTOMERS });



            //Page labels in Invocies
        
            //Resource for Invocies in Title in Invocies
            data.Add(new AppLangResource() { Resource = "Facturas", ResourceKey = ResourceKey.PAGETITLEINVOICES });

            //Resource for Search Invoice... in Invocies
            data.Add(new AppLangResource() { Resource = "Factura de búsqueda...", ResourceKey = ResourceKey.SEARCHINVOICEPLACEHOLDERINVOICES });

            //Resource for By Inv Id.PK in Invocies
            data.Add(new AppLangResource() { Resource = "Por ID de factura", ResourceKey = ResourceKey.BYINVIDPKRINVOICES });

            //Resource for By customer phone.PK in Invocies
            data.Add(new AppLangResource() { Resource = "Por teléfono del cliente", ResourceKey = ResourceKey.BYCUSPHONEPKRINVOICES });

            //Resource for Inv no. in Invocies
            data.Add(new AppLangResource() { Resource = "número de factura.", ResourceKey = ResourceKey.INVNOTXTINVOICES });

            //Resource for Status in Invocies
            data.Add(new AppLangResource() { Resource = "Estado", ResourceKey = ResourceKey.STATUSTXTINVOICES });

            //Resource for Date in Invocies
            data.Add(new AppLangResource() { Resource = "Fecha", ResourceKey = ResourceKey.DATETXTINVOICES });

            //Resource for Sub Total in Invocies
            data.Add(new AppLangResource() { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTXTINVOICES });

            //Resource for Discount in Invocies
            data.Add(new AppLangResource() { Resource = "Descuento", ResourceKey = ResourceKey.DISCTXTINVOICES });

            //Resource for Grand Total in Invocies
            data.Add(new AppLangResource() { Resource = "Gran total", ResourceKey = ResourceKey.GRNDTOTALTXTINVOICES });

            //Resource for Cashier in Invocies
            data.Add(new AppLangResource() { Resource = "Cajero", ResourceKey = ResourceKey.CASHIERTXTINVOICES });

            //Resource for Detail  in Invocies
            data.Add(new AppLangResource() { Resource = "Detalle", ResourceKey = ResourceKey.DETAILTXTINVOICES });

            //Resource for Print Invoice in Invocies
            data.Add(new AppLangResource() { Resource = "Imprimir factura", ResourceKey = ResourceKey.PRINTINVTXTINVOICES });

            //Resource for Return Invoice in Invocies
            data.Add(new AppLangResource() { Resource = "Factura de devolución", ResourceKey = ResourceKey.RETURNINVTXTINVOICES });

            //Page labels in Invocie detail

            //Resource for Invoice detail in Invocie detail
            data.Add(new AppLangResource() { Resource = "Detalle de la factura", ResourceKey = ResourceKey.INVDETAILTXTINVOICES });

            //Resource for Invoice no.: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Número de factura:", ResourceKey = ResourceKey.INVNODETAILTXTINVOICES });

            //Resource for Customer  name: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Nombre del cliente:", ResourceKey = ResourceKey.CUSNAMEDETAILTXTINVOICES });

            //Resource for Status: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Estado:", ResourceKey = ResourceKey.STATUSDETAILTXTINVOICES });

            //Resource for Cashier: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Cajero:", ResourceKey = ResourceKey.CASHIERDETAILTXTINVOICES });

            //Resource for Sub Total: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Sub Total:", ResourceKey = ResourceKey.SUBTOTALDETAILTXTINVOICES });

            //Resource for Discount: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Descuento:", ResourceKey = ResourceKey.DISCOUNTDETAILTXTINVOICES });

            //Resource for Grand Total  in Invocie detail
            data.Add(new AppLangResource() { Resource = "Gran total:", ResourceKey = ResourceKey.GRANDTOTALDETAILTXTINVOICES });

            //Resource for Created date: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Fecha de creación:", ResourceKey = ResourceKey.CREATEDDATEDETAILTXTINVOICES });

            //Resource for Time: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Tiempo:", ResourceKey = ResourceKey.TIMEDETAILTXTINVOICES });

            //Resource for Station: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Estación:", ResourceKey = ResourceKey.STATIONDETAILTXTINVOICES });

            //Resource for Item count: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Recuento de elementos:", ResourceKey = ResourceKey.ITEMCOUNTDETAILTXTINVOICES });

            //Resource for Tax: in Invocie detail
            data.Add(new AppLangResource() { Resource = "Impuesto:", ResourceKey = ResourceKey.TAXDETAILTXTINVOICES });

            //Resource for Item in Invocie detail
            data.Add(new AppLangResource() { Resource = "Artículo", ResourceKey = ResourceKey.ITEMDETAILTXTINVOICES });

            //Resource for Item Type in Invocie detail
            data.Add(new AppLangResource() { Resource = "Tipo de artículo", ResourceKey = ResourceKey.ITEMTYPEDETAILTXTINVOICES });

            //Resource for Price in Invocie detail
            data.Add(new AppLangResource() { Resource = "Precio", ResourceKey = ResourceKey.PRICEDETAILTXTINVOICES });

            //Resource for Qty in Invocie detail
            data.Add(new AppLangResource() { Resource = "Cantidad", ResourceKey = ResourceKey.QTYDETAILTXTINVOICES });

            //Resource for Total in Invocie detail
            data.Add(new AppLangResource() { Resource = "Total", ResourceKey = ResourceKey.TOTALDETAILTXTINVOICES });

            //Resource for Type in Invocie detail
            data.Add(new AppLangResource() { Resource = "Tipo de licitación", ResourceKey = ResourceKey.TENDERTYPEDETAILTXTINVOICES });

            //Resource for Amount in Invocie detail
            data.Add(new AppLangResource() { Resource = "Monto", ResourceKey = ResourceKey.AMOUNTDETAILTXTINVOICES });

            //Resource for Balance in Invocie detail
            data.Add(new AppLangResource() { Resource = "Equilibrio", ResourceKey = ResourceKey.BALANCEDETAILTXTINVOICES });

            //Resource for No Items in Invocie detail
            data.Add(new AppLangResource() { Resource = "No hay artículos", ResourceKey = ResourceKey.NOITEMSDETAILTXTINVOICES });

            //Page labels in Discount

            //Resource for Discounts in Title in Discount
            data.Add(new AppLangResource() { Resource = "Descuentos", ResourceKey = ResourceKey.PAGETITLEDISCOUNTS });

            //Resource for Search Discount... in Discount
            data.Add(new AppLangResource() { Resource = "Search Discount...", ResourceKey = ResourceKey.SEARCHDISCOUNTPLACEHOLDERDISCOUNTS });

            //Resource for By Name in Discount
            data.Add(new AppLangResource() { Resource = "Por nombre", ResourceKey = ResourceKey.BYNAMEPKRDISCOUNTS });

            //Resource for Add Discount in Discount
            data.Add(new AppLangResource() { Resource = "Agregar descuento", ResourceKey = ResourceKey.ADDDISCBTNDISCOUNTS });

            //Resource for Name in Discount
            data.Add(new AppLangResource() { Resource = "Nombre", ResourceKey = ResourceKey.NAMETXTDISCOUNTS });

            //Resource for Discount Type in Discount
            data.Add(new AppLangResource() { Resource = "Tipo de descuento", ResourceKey = ResourceKey.DISCTYPETXTDISCOUNT });

            //Resource for Value in Discount
            data.Add(new AppLangResource() { Resource = "Valor", ResourceKey = ResourceKey.VALUETXTDISCOUNT });

            //Resource for Add / Edit Discount in Discount
            data.Add(new AppLangResource() { Resource = "Agregar / editar descuento", ResourceKey = ResourceKey.ADDEDITDISCTXTDISCOUNTS });

            //Resource for Discount Name * in Discount
            data.Add(new AppLangResource() { Resource = "Nombre de descuento*", ResourceKey = ResourceKey.DISCNAMETXTDISCOUNTS });

            //Resource for Discount Type * in Discount
            data.Add(new AppLangResource() { Resource = "Tipo de descuento * ", ResourceKey = ResourceKey.DISCTYPETXTDISCOUNTS });

            //Resource for Discount Value * in Discount
            data.Add(new AppLangResource() { Resource = "Valor de descuento *", ResourceKey = ResourceKey.DISCVALUETXTDISCOUNTS });

            //Resource for Save in Discount
            data.Add(new AppLangResource() { Resource = "Ahorrar", ResourceKey = ResourceKey.SAVEBTNDISCOUNTS });

            //Resource for Detail in Discount
            data.Add(new AppLangResource() { Resource = "Detalle", ResourceKey = ResourceKey.DETAILBTNDISCOUNTS });

            //Resource for Edit in Discount
            data.Add(new AppLangResource() { Resource = "Editar", ResourceKey = ResourceKey.EDITBTNDISCOUNTS });

            //Resource for Delete in Discount
            data.Add(new AppLangResource() { Resource = "Borrar", ResourceKey = ResourceKey.DELETEBTNDISCOUNTS });

            //Resource for OK in Discount
            data.Add(new AppLangResource() { Resource = "OK", ResourceKey = ResourceKey.OKBTNDISCOUNTS });

            //Page labels in Drop cash

            //Resource for Title in Drop Cash
            data.Add(new AppLangResource() { Resource = "Caída de efectivo", ResourceKey = ResourceKey.PAGETITLEDROPCASH });

            //Resource for Amount in Drop Cash
            data.Add(new AppLangResource() { Resource = "Monto *", ResourceKey = ResourceKey.AMOUNTTXTDROPCASH });

            //Resource for Back in Drop cash
            data.Add(new AppLangResource() { Resource = "atrás", ResourceKey = ResourceKey.BACKTXTDROPCASH });

            //Resource for Clear in Drop cash
            data.Add(new AppLangResource() { Resource = "Clear", ResourceKey = ResourceKey.CLEARTXTDROPCASH });

            //Resource for Open Drawer in DROP CAHS
            data.Add(new AppLangResource() { Resource = "Cajón abierto", ResourceKey = ResourceKey.OPENDRAWERBTNDROPCASH });

            //Resource for Cancel in DROP CAS
            data.Add(new AppLangResource() { Resource = "Cancelar", ResourceKey = ResourceKey.CANCELBTNDROPCASH });

            //Resource for Submit in DROP CASH
            data.Add(new AppLangResource() { Resource = "Enviar", ResourceKey = ResourceKey.SUBMITBTNDROPCASH });

            //Page labels in Payout

            //Resource for Page title in Payout
            data.Add(new AppLangResource() { Resource = "Pagar", ResourceKey = ResourceKey.PAGETITLEPAYOUT });

            //Resource for Reason * in Payout
            data.Add(new AppLangResource() { Resource = "Razón *", ResourceKey = ResourceKey.REASONTXTPAYOUT });

            //Resource for Amount * in Payout
            data.Add(new AppLangResource() { Resource = "Monto *", ResourceKey = ResourceKey.AMOUNTTXTPAYOUT });

            //Resource for Invoice no. (Optional) in Payout
            data.Add(new AppLangResource() { Resource = "número de factura.", ResourceKey = ResourceKey.INVNOTXTPAYOUT });

            //Resource for Open Drawer in Payout
            data.Add(new AppLangResource() { Resource = "Cajón abierto", ResourceKey = ResourceKey.OPENDRAWERBTNPAYOUT });

            //Resource for Submit in Payout
            data.Add(new AppLangResource() { Resource = "Enviar", ResourceKey = ResourceKey.SUBMITBTNPAYOUT });

            //Resource for Cancel in Payout
            data.Add(new AppLangResource() { Resource = "Cancelar", ResourceKey = ResourceKey.CANCELBTNPAYOUT });

            //Validations

            //Resource for Firstname required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere el primer nombre", ResourceKey = ResourceKey.FIRSTNAMEREQVALIDATION });

            //Resource for Lastname required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere apellido", ResourceKey = ResourceKey.LASTNAMEREQVALIDATION });

            //Resource for Phone required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere el número de teléfono", ResourceKey = ResourceKey.PHONEREQVALIDATION });

            //Resource for Phone should be 10 digits in validations
            data.Add(new AppLangResource() { Resource = "El número de teléfono debe tener 10 dígitos", ResourceKey = ResourceKey.PHONEDIGITVALIDATION });

            //Resource for Validate Phone in validations
            data.Add(new AppLangResource() { Resource = "por favor j un número de teléfono válido", ResourceKey = ResourceKey.VALIDPHONEVALIDATION });

            //Resource for Zip code required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere el código postal", ResourceKey = ResourceKey.ZIPREQVALIDATION });

            //Resource for Zip code should be 5 digits in validations
            data.Add(new AppLangResource() { Resource = "El código postal debe tener 5 dígitos", ResourceKey = ResourceKey.ZIPDIGITVALIDATION });

            //Resource for Zip Code should be only digits in validations
            data.Add(new AppLangResource() { Resource = "El código postal solo contiene dígitos", ResourceKey = ResourceKey.ZIPONLYDIGITVALIDATION });

            //Resource for Email Address is required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere Dirección de correo electrónico", ResourceKey = ResourceKey.EMAILREQVALIDATION });

            //Resource for valid Email address in validations
            data.Add(new AppLangResource() { Resource = "Por favor ingrese una dirección de correo electrónico válida", ResourceKey = ResourceKey.VALIDEMAILVALIDATION });

            //Resource for city required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere la ciudad", ResourceKey = ResourceKey.CITYREQVALIDATION });

            //Resource for Discount required in validations
            data.Add(new AppLangResource() { Resource = "El nombre del descuento es obligatorio", ResourceKey = ResourceKey.DISNAMEREQVALIDATION });

            //Resource for Value should not be zero in validations
            data.Add(new AppLangResource() { Resource = "El valor debe ser mayor que 0", ResourceKey = ResourceKey.VALUENOTZEROVALIDATION });

            //Resource for Discount Type required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere el tipo de descuento", ResourceKey = ResourceKey.DISTYPEREQVALIDATION });

            //Resource for Location name required in validations
            data.Add(new AppLangResource() { Resource = "El nombre de la ubicación es obligatorio", ResourceKey = ResourceKey.LOCNAMEREQVALIDATION });

            //Resource for Address is required in validations
            data.Add(new AppLangResource() { Resource = "La dirección es necesaria", ResourceKey = ResourceKey.ADDRESSREQVALIDATION });

            //Resource for State is required in validations
            data.Add(new AppLangResource() { Resource = "El estado es obligatorio", ResourceKey = ResourceKey.STATEREQVALIDATION });

            //Resource for Country is required in validations
            data.Add(new AppLangResource() { Resource = "El país es obligatorio", ResourceKey = ResourceKey.COUNTRYREQVALIDATION });

            //Resource for Register Name is required in validations
            data.Add(new AppLangResource() { Resource = "El nombre del registro es obligatorio", ResourceKey = ResourceKey.REGNAMEREQVALIDATION });

            //Resource for Tax 1 is required in validations
            data.Add(new AppLangResource() { Resource = "El impuesto 1 es obligatorio", ResourceKey = ResourceKey.TAX1REQVALIDATION });

            //Resource for Tax 1 should only digits in validations
            data.Add(new AppLangResource() { Resource = "El impuesto 1 debe ser un dígito", ResourceKey = ResourceKey.TAX1ONLYDIGITVALIDATION });

            //Resource for Business required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere negocio", ResourceKey = ResourceKey.BUSINESSREQVALIDATION });

            //Resource for Location required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere la ubicación", ResourceKey = ResourceKey.LOCREQVALIDATION });

            //Resource for Register required in validations
            data.Add(new AppLangResource() { Resource = "Es necesario registrarse", ResourceKey = ResourceKey.REGREQVALIDATION });

            //Resource for Reason required in validations
            data.Add(new AppLangResource() { Resource = "Se requiere la razón", ResourceKey = ResourceKey.REASONREQVALIDATION });

            //Resource for Value must be greater than 0 in validations
            data.Add(new AppLangResource() { Resource = "El valor debe ser mayor que 0", ResourceKey = ResourceKey.VALUMUSTGREATERZEROVALIDATION });

            //Alert messages

            //Resource for Alert in Alert message
            data.Add(new AppLangResource() { Resource = "Alerta", ResourceKey = ResourceKey.ALERTALERT });

            //Resource for Provide all mandatory fields in Alert message
            data.Add(new AppLangResource() { Resource = "Proporcione todos los campos obligatorios", ResourceKey = ResourceKey.REQUIREDFIELDSALERT });

            //Resource for OK in Alert message
            data.Add(new AppLangResource() { Resource = "OK", ResourceKey = ResourceKey.OKALERT });

            //Resource for valid link in Alert message
            data.Add(new AppLangResource() { Resource = "Proporcione un enlace válido", ResourceKey = ResourceKey.VALIDLINKALERT });

            //Resource for Select Business First in Alert message
            data.Add(new AppLangResource() { Resource = "Seleccione Business First", ResourceKey = ResourceKey.SELECTBUSINESSALERT });

            //Resource for Select Location First in Alert message
            data.Add(new AppLangResource() { Resource = "Seleccione la ubicación First", ResourceKey = ResourceKey.SELECTLOCALERT });

            //Resource for Select Register first in Alert message
            data.Add(new AppLangResource() { Resource = "Seleccione Registrarse primero,", ResourceKey = ResourceKey.SELECTREGALERT });

            //Resource for Try again in Alert message
            data.Add(new AppLangResource() { Resource = "Inténtalo de nuevo", ResourceKey = ResourceKey.TRYAGAINALERT });

            //Resource for Info in Alerts message
            data.Add(new AppLangResource() { Resource = "información", ResourceKey = ResourceKey.INFOALERT });

            //Resource for Please Enter Email and Password in Alert message
            data.Add(new AppLangResource() { Resource = "Ingrese correo electrónico y contraseña ", ResourceKey = ResourceKey.ENTEREMAILPASSWORDALERT });

            //Resource for Complete business setup in first in panel in Alert message
            data.Add(new AppLangResource() { Resource = "Primero, complete la configuración empresarial en el panel!", ResourceKey = ResourceKey.COMPLETEBUSINESSSETUPALERT });

            //Resource for Incorrect Username/Passwords in Alert message
            data.Add(new AppLangResource() { Resource = "El nombre de usuario o las contraseñas son incorrectos!", ResourceKey = ResourceKey.INCORRECTUSERNAMEPASSWORDALERT });

            //Resource for Enter 10 digits in Alert message
            data.Add(new AppLangResource() { Resource = "Ingrese 10 dígitos", ResourceKey = ResourceKey.ENTER10DIGITSALERT });

            //Resource for No Customer Found in Alert message
            data.Add(new AppLangResource() { Resource = "No se encontró ningún cliente!", ResourceKey = ResourceKey.NOCUSFOUNDALERT });

            //Resource for Something Went Wrong in Alert message
            data.Add(new AppLangResource() { Resource = "algo salió mal!", ResourceKey = ResourceKey.WENTWRONGALERT });

            //Resource for No Invoice Found in Alert message
            data.Add(new AppLangResource() { Resource = "No se encontró ninguna factura!", ResourceKey = ResourceKey.NOINVFOUNDALERT });

            //Resource for Not Authorized in Alert message
            data.Add(new AppLangResource() { Resource = "Acceso no autorizado!", ResourceKey = ResourceKey.UNAUTHORIZEALERT });

            //Resource for No Product Found in Alert message
            data.Add(new AppLangResource() { Resource = "No se ha encontrado ningún producto!", ResourceKey = ResourceKey.NOPRODUCTFOUNDALERT });

            //Resource for Enter valid search in Alert message
            data.Add(new AppLangResource() { Resource = "Ingrese una búsqueda válida", ResourceKey = ResourceKey.ENTERVALIDSEARCHALERT });

            //Resource for You Don't have permission to add item discount in Alert message
            data.Add(new AppLangResource() { Resource = "No tienes permiso para agregar descuento de artículo", ResourceKey = ResourceKey.NOPERMISSIONITEMDISALERT });

            //Resource for Select the item first in Alert message
            data.Add(new AppLangResource() { Resource = "Seleccione el artículo primero.", ResourceKey = ResourceKey.SELECTITEMFIRSTALERT });

            //Resource for This discount is not applicable to selected item in Alert message
            data.Add(new AppLangResource() { Resource = "Este descuento no se aplica al artículo seleccionado", ResourceKey = ResourceKey.DISNOTAPPLICABLETOITEMALERT });

            //Resource for You don't have permission to add invoice discount in Alert message
            data.Add(new AppLangResource() { Resource = "No tiene permiso para agregar un descuento en la factura", ResourceKey = ResourceKey.NOPERMISSIONINVDISALERT });

            //Resource for This discount is not applicable to current invoice in Alert message
            data.Add(new AppLangResource() { Resource = "Este descuento no aplica a la factura actual", ResourceKey = ResourceKey.DISNOTAPPLICABLETOINVALERT });

            //Resource for Something went wrong. Please try login again in Alert message
            data.Add(new AppLangResource() { Resource = "Algo salió mal. Por favor, vuelva a intentarlo", ResourceKey = ResourceKey.WENTWRONGLOGINAGAINALERT });

            //Resource for Are you sure? in Alert message
            data.Add(new AppLangResource() { Resource = "Estas seguro?", ResourceKey = ResourceKey.AREYOUSUREALERT });

            //Resource for Do cash drop... in Alert message
            data.Add(new AppLangResource() { Resource = "Por favor, déjelo en efectivo...", ResourceKey = ResourceKey.DOCASHDROPALERT });

            //Resource for Are you sure you want to deactive this customer?! in Alert message
            data.Add(new AppLangResource() { Resource = "¿Estás seguro de que quieres desactivar este cliente??", ResourceKey = ResourceKey.SUREDEACTIVECUSALERT });

            //Resource for Are you sure you want to delete this discount?! in Alert message
            data.Add(new AppLangResource() { Resource = "¿Estás seguro de que quieres eliminar este descuento?", ResourceKey = ResourceKey.SUREDELETEDISALERT });

            //Resource for Please complete current invoice first... in Alert message
            data.Add(new AppLangResource() { Resource = "Primero complete la factura en curso. ¿Desea ir a la pantalla de creación de facturas??", ResourceKey = ResourceKey.COMPLETEINVFIRSTALERT });

            //Resource for Are you sure you want to sign out?! in Alert message
            data.Add(new AppLangResource() { Resource = "¿Estás seguro de que quieres cerrar sesión?", ResourceKey = ResourceKey.SURESIGNOUTALERT });

            //Resource for Are you sure you want to delete this? in Alert message
            data.Add(new AppLangResource() { Resource = "Estas seguro que quieres eliminar esto?", ResourceKey = ResourceKey.SUREDELETETHISALERT });

            //Resource for No Internet Access... in Alert message
            data.Add(new AppLangResource() { Resource = "Sin acceso a Internet...", ResourceKey = ResourceKey.NOINTERNETACCESSALERT });

            //Resource for Not Authorized in Alert message
            data.Add(new AppLangResource() { Resource = "No estas autorizado!", ResourceKey = ResourceKey.NOTAUTHORIZEDALERT });

            //Resource for Success in Alert message
            data.Add(new AppLangResource() { Resource = "Éxito", ResourceKey = ResourceKey.SUCCESSALERT });

            //Resource for Server Error!... message
            data.Add(new AppLangResource() { Resource = "¡Error del Servidor! Por favor, inténtelo de nuevo más tarde...", ResourceKey = ResourceKey.SERVERERRORALERT });

            //Resource in Timeout occured...in Alert message
            data.Add(new AppLangResource() { Resource = "Ha ocurrido el tiempo de espera...", ResourceKey = ResourceKey.TIMEOUTOCCUREDALERT });

            //Resource for internal error in Alert message
            data.Add(new AppLangResource() { Resource = "¡Error interno! Póngase en contacto con el administrador...", ResourceKey = ResourceKey.INTERNALERRORALERT });

            //Resource for confirm in Alert message
            data.Add(new AppLangResource() { Resource = "Confirmar", ResourceKey = ResourceKey.CONFIRMALERT });

            //Resource for yes in Alert message
            data.Add(new AppLangResource() { Resource = "Yes", ResourceKey = ResourceKey.YESALERT });

            //Resource for No in Alert message
            data.Add(new AppLangResource() { Resource = "No", ResourceKey = ResourceKey.NOALERT });

            //Resource for Cancel in Alert message
            data.Add(new AppLangResource() { Resource = "Cancelar", ResourceKey = ResourceKey.CANCELALERT });

            //Resource for Signout in Alert message
            data.Add(new AppLangResource() { Resource = "Desconectar", ResourceKey = ResourceKey.SIGNOUTALERT });

            //Resource for Search product / barcode / SKU in Product
            data.Add(new AppLangResource() { Resource = "Buscar producto / código de barras / SKU", ResourceKey = ResourceKey.SEARCHPLACEHOLDERPRODUCT });

            //Resource for Image in Product
            data.Add(new AppLangResource() { Resource = "Imagen", ResourceKey = ResourceKey.IMAGETXTPRODUCT });

            //Resource for Name in Product
            data.Add(new AppLangResource() { Resource = "Nombre", ResourceKey = ResourceKey.NAMETXTPRODUCT });

            //Resource for Department in Product
            data.Add(new AppLangResource() { Resource = "Departamento", ResourceKey = ResourceKey.DEPTTXTPRODUCT });

            //Resource for Qty in Product
            data.Add(new AppLangResource() { Resource = "Cantidad", ResourceKey = ResourceKey.QTYTXTPRODUCT });

            //Resource for Sale Price in Product
            data.Add(new AppLangResource() { Resource = "Precio de venta", ResourceKey = ResourceKey.PRICETXTPRODUCT });

            //Page labels in Checkout

            //Resource for Title in Checkout
            data.Add(new AppLangResource() { Resource = "Verificar", ResourceKey = ResourceKey.PAGETITLECHECKOUT });

            //Resource for SELECT PAYMENT METHOD in checkout
            data.Add(new AppLangResource() { Resource = "Seleccionar método de pago", ResourceKey = ResourceKey.SELPAYMETHODTXTCHECKOUT });

            //ResourceKey for CASH in checkout
            data.Add(new AppLangResource() { Resource = "Dinero en efectivo", ResourceKey = ResourceKey.CASHRDBCHECKOUT });

            //ResourceKey for Credit in checkout
            data.Add(new AppLangResource() { Resource = "Tarjeta de crédito", ResourceKey = ResourceKey.CREDITCRDRDBCHECKOUT });

            //ResourceKey for Debit in checkout
            data.Add(new AppLangResource() { Resource = "Tarjeta de débito", ResourceKey = ResourceKey.DEBITCRDRDBCHECKOUT });

            //ResourceKey for Back in checkout
            data.Add(new AppLangResource() { Resource = "Atrás", ResourceKey = ResourceKey.BACKBTNCHECKOUT });

            //ResourceKey for Clear in checkout
            data.Add(new AppLangResource() { Resource = "Clara", ResourceKey = ResourceKey.CLEARBTNCHECKOUT });

            //ResourceKey for Autofill in checkout
            data.Add(new AppLangResource() { Resource = "Autocompletar", ResourceKey = ResourceKey.AUTOFILBTNCHECKOUT });

            //ResourceKey for ORDER SUMMARY in checkout
            data.Add(new AppLangResource() { Resource = "Resumen de la orden", ResourceKey = ResourceKey.ORDRYSMRYTXTCHECKOUT });

            //ResourceKey for TOTAL ITEM: in checkout
            data.Add(new AppLangResource() { Resource = "Articulos totales :", ResourceKey = ResourceKey.TOTALITEMTXTCHECKOUT });

            //ResourceKey for SUBTOTAL: in checkout
            data.Add(new AppLangResource() { Resource = "Total parcial:", ResourceKey = ResourceKey.SUBTOTALTXTCHECKOUT });

            //ResourceKey for TOTAL DISCOUNT: in checkout
            data.Add(new AppLangResource() { Resource = "Descuento total :", ResourceKey = ResourceKey.TOTLDISCTXTCHECKOUT });

            //ResourceKey for TOTAL TAX: in checkout
            data.Add(new AppLangResource() { Resource = "Total impuestos :", ResourceKey = ResourceKey.TOTLTAXTXTCHECKOUT });

            //ResourceKey for GRAND TOTAL: in checkout
            data.Add(new AppLangResource() { Resource = "Gran total :", ResourceKey = ResourceKey.GRNDTOTLTXTCHECKOUT });

            //ResourceKey for CHANGE: in checkout
            data.Add(new AppLangResource() { Resource = "Cambio :", ResourceKey = ResourceKey.CHANGETXTCHECKOUT });

            //ResourceKey for PROCESS in checkout
            data.Add(new AppLangResource() { Resource = "PROCESO", ResourceKey = ResourceKey.PROCESSTXTCHECKOUT });

            //Resource for Title in AddDept
            data.Add(new AppLangResource() { Resource = "Agregar departamento", ResourceKey = ResourceKey.PAGETITLEADDDEPT });

            //Resource for search department... in AddDept
            data.Add(new AppLangResource() { Resource = "Departamento de búsqueda ...", ResourceKey = ResourceKey.SEARCHTXTADDDEPT });

            //Resource for Department Name in AddDept
            data.Add(new AppLangResource() { Resource = "Nombre de Departamento", ResourceKey = ResourceKey.DEPTNAMETXTADDDEPT });

            //Resource for Add Department in AddDept
            data.Add(new AppLangResource() { Resource = "Agregar departamento", ResourceKey = ResourceKey.ADDDEPTTXTADDDEPT });

            //Resource for Title in AddDisc
            data.Add(new AppLangResource() { Resource = "Agregar descuento", ResourceKey = ResourceKey.PAGETITLEADDDISC });

            //Resource for Search Discount... in AddDisc
            data.Add(new AppLangResource() { Resource = "Buscar descuento ...", ResourceKey = ResourceKey.SEARCHDISCTXTADDDISC });

            //Resource for Name in AddDisc
            data.Add(new AppLangResource() { Resource = "Nombre", ResourceKey = ResourceKey.NAMETXTADDDISC });

            //Resource for Discount Type in AddDisc
            data.Add(new AppLangResource() { Resource = "Tipo de descuento", ResourceKey = ResourceKey.DISCTYPETXTADDTXT });

            //Resource for Value in AddDisc
            data.Add(new AppLangResource() { Resource = "Valor", ResourceKey = ResourceKey.VALUETXTADDDISC });

            //Resource for Add Discount in AddDisc
            data.Add(new AppLangResource() { Resource = "Agregar descuento", ResourceKey = ResourceKey.ADDDISCTXTADDDISC });

            //Resource for Title in AddProd
            data.Add(new AppLangResource() { Resource = "Agregar producto", ResourceKey = ResourceKey.PAGETITLEADDPROD });

            //Resource for Search in AddProd
            data.Add(new AppLangResource() { Resource = "Buscar producto / código de barras / SKU", ResourceKey = ResourceKey.SEARCHTXTADDPROD });

            //Resource for Image in AddProd
            data.Add(new AppLangResource() { Resource = "Imagen", ResourceKey = ResourceKey.IMAGETXTADDPROD });

            //Resource for Name in AddProd
            data.Add(new AppLangResource() { Resource = "Nombre", ResourceKey = ResourceKey.NAMETXTADDPROD });

            //Resource for Department in AddProd
            data.Add(new AppLangResource() { Resource = "Departamento", ResourceKey = ResourceKey.DEPTTXTADDPROD });

            //Resource for Qty in AddProd
            data.Add(new AppLangResource() { Resource = "Cantidad", ResourceKey = ResourceKey.QTYTXTADDPROD });

            //Resource for Sale Price in AddProd
            data.Add(new AppLangResource() { Resource = "Precio de venta", ResourceKey = ResourceKey.PRICETXTADDPROD });

            //Resource for Add Product in AddProd
            data.Add(new AppLangResource() { Resource = "Agregar producto", ResourceKey = ResourceKey.ADDPRODTXTADDPROD });

            //Error tile label

            //Resource for eInfomration Error tile label
            data.Add(new AppLangResource() { Resource = "eInformation", ResourceKey = ResourceKey.ERRORTITLEINFO });

            //Resource for eError Error tile label
            data.Add(new AppLangResource() { Resource = "eError", ResourceKey = ResourceKey.ERRORTITLEERROR });

            //Resource for eAlert Error tile label
            data.Add(new AppLangResource() { Resource = "eAlert", ResourceKey = ResourceKey.ERRORTITLEALERT });

            //Error message list

            //Resource for eUnauthorized Access  Error  message list
            data.Add(new AppLangResource() { Resource = "eUnauthorized Access", ResourceKey = ResourceKey.ERRORPA0001 });

            //Resource for e404  Error  message list
            data.Add(new AppLangResource() { Resource = "e404", ResourceKey = ResourceKey.ERRORPA0002 });

            //Resource for eTime out  Error  message list
            data.Add(new AppLangResource() { Resource = "eTime out", ResourceKey = ResourceKey.ERRORPA0003 });

            //Resource for eSuccess in Error message list
            data.Add(new AppLangResource() { Resource = "eSuccess", ResourceKey = ResourceKey.ERRORPA0004 });

            //Resource for eNo Internet in Error message list
            data.Add(new AppLangResource() { Resource = "eNo Internet", ResourceKey = ResourceKey.ERRORPA0005 });

            //Resource for eException on client in Error message list
            data.Add(new AppLangResource() { Resource = "eException on client", ResourceKey = ResourceKey.ERRORPA0006 });

            //Resource for eException on server in Error message list
            data.Add(new AppLangResource() { Resource = "eException on server", ResourceKey = ResourceKey.ERRORPA0007 });

            // Returns the same list instance that was passed in, not a copy, so the caller's list
            // already holds the new entries even if the return value is ignored. Each call adds
            // one entry for every Add above, on top of whatever the list held before.
            return data;
        }
    }
}
