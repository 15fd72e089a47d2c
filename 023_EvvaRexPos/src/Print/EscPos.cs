/*
 * Turns receipt rows into ESC/POS byte streams and delivers them to a receipt printer over a
 * serial port or a network socket, optionally pulsing the cash drawer. PosPrintingInfo carries the
 * printer, drawer, copy count and drawer timing, and the EscPos extension methods configure it in
 * a chain. PrintDocument then builds the bytes once with GetBytes and sends them once per copy
 * through SendDocument. The print methods record failures in the returned info's EstadoValidar
 * instead of throwing. The BuildEscPosBytes forms and BuildH10BarcodeEscPosBytes only build bytes
 * and leave delivery to the caller.
 */
using ESCPOS_NET;
using ESCPOS_NET.Emitters;
using ESCPOS_NET.Utilities;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Logging;
using static EvvaRex.Modelos.Shared.MySettings;
using EvvaRex.Modelos.Shared.Printing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Pos.Print
{
    /// <summary>
    /// Settings and result carrier for one print job. Every print method returns the same instance,
    /// so errors added to EstadoValidar can be read afterwards.
    /// </summary>
    public class PosPrintingInfo : BaseModel
    {
        /// <summary>
        /// Decides whether PrintDocument pulses the drawer before the first copy or after the last
        /// one. It is consulted only when OpenDrawer is true.
        /// </summary>
        public enum WhenToOpenDrawer
        {
            /// <summary>
            /// After is the enum's default value, so an instance whose WhenOpenDrawer was never set
            /// opens the drawer after printing.
            /// </summary>
            After,
            Before
        }
        /// <summary>
        /// Passed as the width limit to PrintImage when GetBytes renders the logo.
        /// </summary>
        public int LogoMaxWidth { get; set; } = 450;
        public CodePage CodePage { get; set; } = CodePage.WPC1252;

        /// <summary>
        /// Milliseconds the serial connection stays open after writing and before it is disposed,
        /// in Send and SendDocument. LAN sends do not wait.
        /// </summary>
        public int SleepTimeAfterPrint { get; set; } = 200;

        public PosPrintingInfo()
        {
            
        }

        /// <summary>
        /// Only this constructor sets CashDrawer; with the others it stays null, and JustOpenDrawer
        /// then takes the pin from Settings.OposPrinterOpenChashPin2.
        /// </summary>
        public PosPrintingInfo(OposDevicesInfo devicesInfo, int copies, bool openDrawer = false)
        {
            OposPrinter = devicesInfo.Printer;
            CashDrawer = devicesInfo.CashDrawer;
            Copies = copies;
            OpenDrawer = openDrawer;
        }

        public PosPrintingInfo(OposPrinter oposPrinter, int copies, bool openDrawer = false)
        {
            OposPrinter = oposPrinter;
            Copies = copies;
            OpenDrawer = openDrawer;
        }

        public PosPrintingInfo(string port, int baudRate, int copies, bool openDrawer = false)
        {
            // Only Port and BaudRate are set here and ConectionMode is not assigned, yet Send and
            // SendDocument choose their path by switching on it.
            OposPrinter = new OposPrinter
            {
                Port = port,
                BaudRate = baudRate
            };
            Copies = copies;
            OpenDrawer = openDrawer;
        }

        public PosPrintingInfo(string port, int baudRate, bool oposPrintLegacyImages, int copies, bool openDrawer = false)
        {
            OposPrinter = new OposPrinter
            {
                Port = port,
                BaudRate = baudRate,
                OposPrintLegacyImages = oposPrintLegacyImages
            };
            Copies = copies;
            OpenDrawer = openDrawer;
        }

        public OposCashDrawer CashDrawer {get;set;}
        /// <summary>
        /// Must be set before printing, because the send, drawer and error paths all read it
        /// directly.
        /// </summary>
        public OposPrinter OposPrinter {
            get; set;
        }

        /// <summary>
        /// Number of times PrintDocument sends the same bytes. Zero or a negative value prints
        /// nothing, but the drawer is still pulsed when OpenDrawer is set.
        /// </summary>
        public int Copies {get;set;}

        /// <summary>
        /// When true, PrintDocument pulses the drawer once, at the moment named by WhenOpenDrawer,
        /// however many copies are printed.
        /// </summary>
        public bool OpenDrawer {
            get;set;
        }

        public PosPrintingInfo.WhenToOpenDrawer WhenOpenDrawer {get;set;}
    }

    public static class EscPos
    {
        /// <summary>
        /// Builds the rows from the document data and prints them with the document's own company
        /// info, so the logo comes from data.InfoEmpresa and not from settings.
        /// </summary>
        public static async Task<PosPrintingInfo> PrintDocument(this PosPrintingInfo printingInfo, DocumentPrintingData data)
        {
            var rows = OPosFuncs.BuildPosDocument(data, data.InfoEmpresa);
           return  await PrintDocument(printingInfo, rows, data.InfoEmpresa);
        }

        public static void OpenDrawer()
        {
            // Uses the serial port from settings even if a LAN printer is configured. It does
            // nothing when the settings say there is no cash drawer.
            if(!Settings.NoCashDrawer) OpenDrawer(Settings.OposPrinterPort, Settings.OposPrinterBaudrate, Settings.OposPrinterOpenChashPin2);
        }

        /// <summary>
        /// Serial printer set to one copy. WhenOpenDrawer stays at After, so passing openDrawer as
        /// true pulses the drawer after printing.
        /// </summary>
        public static PosPrintingInfo NewPrinter(string comPort,int baudRate, bool openDrawer = false, bool usePin2ToOpenDrawer = true, bool printLegacyImages = true)
        {
            PosPrintingInfo printingInfo = new PosPrintingInfo
            {
                OposPrinter = new OposPrinter()
                {
                    ConectionMode = OposPrinterConnetionMode.Com, 
                    Port=comPort,
                        BaudRate= baudRate , 
                        OposPrintLegacyImages = printLegacyImages
                },                
                CashDrawer= new OposCashDrawer(),                
                OpenDrawer = openDrawer,
                Copies = 1,
            };

            // CashDrawer is created here, so JustOpenDrawer uses this flag rather than its
            // settings fallback.
            printingInfo.CashDrawer.OpenUsingPin2 = usePin2ToOpenDrawer;

            return printingInfo;
        }

        /// <summary>
        /// Same as NewPrinter but for a network printer reached at ipV4:lanPort. Port and BaudRate
        /// stay unset.
        /// </summary>
        public static PosPrintingInfo NewLanPrinter(string ipV4, int lanPort, bool openDrawer = false, bool usePin2ToOpenDrawer = true,bool printLegacyImages = true)
        {
            PosPrintingInfo printingInfo = new PosPrintingInfo
            {
                OposPrinter = new OposPrinter()
                {ConectionMode = OposPrinterConnetionMode.Lan,
                LanPort = lanPort,
                    IPV4 = ipV4,
                    OposPrintLegacyImages = printLegacyImages
                },                
                CashDrawer = new OposCashDrawer(),                
                OpenDrawer = openDrawer,
                Copies = 1,
            };

            printingInfo.CashDrawer.OpenUsingPin2 = usePin2ToOpenDrawer;

            return printingInfo;
        }

        /// <summary>
        /// A LAN printer at ipV4:lanPort, as a printing station names it.
        /// </summary>
        public static OposPrinter CreateLanOposPrinter(string ipV4, int lanPort, bool printLegacyImages = true, bool dontPrintLogo = false)
            => new OposPrinter { ConectionMode = OposPrinterConnetionMode.Lan, IPV4 = ipV4, LanPort = lanPort, OposPrintLegacyImages = printLegacyImages, DontPrintLogo = dontPrintLogo };

        /// <summary>
        /// Printing info for the given printer, like NewLanPrinter and NewPrinter give it for the
        /// settings' printer.
        /// </summary>
        public static PosPrintingInfo GetPrinter(OposPrinter printer, int copies, bool openDrawer = false, bool usePin2ToOpenDrawer = true)
        {
            PosPrintingInfo printingInfo = new PosPrintingInfo
            {
                OposPrinter = printer,
                CashDrawer = new OposCashDrawer(),
                OpenDrawer = openDrawer,
                Copies = copies,
            };
            printingInfo.CashDrawer.OpenUsingPin2 = usePin2ToOpenDrawer;
            return printingInfo;
        }

        /// <summary>
        /// Every mode other than Com takes the LAN branch, using the IP address and port from
        /// settings. The drawer flag is off, and DontPrintLogo is copied from settings afterwards
        /// because neither factory takes it.
        /// </summary>
        public static PosPrintingInfo GetPrinter(OposPrinterConnetionMode mode)
        {
            PosPrintingInfo? config = null;
            if (mode == OposPrinterConnetionMode.Com)
            {
                config = NewPrinter(Settings.OposPrinterPort,Settings.OposPrinterBaudrate,false, Settings.OposPrinterOpenChashPin2,Settings.OposPrintLegacyImages);
            }
            else
            {
                config = NewLanPrinter(Settings.DireccionIp, Settings.Puerto,false,Settings.OposPrinterOpenChashPin2,Settings.OposPrintLegacyImages);
            }
            config.OposPrinter.DontPrintLogo = Settings.DontPrintLogo;
            return config;
        }


        /// <summary>
        /// Chain setter: each of these mutates the given instance and returns it, so calls can be
        /// chained before PrintDocument.
        /// </summary>
        public static PosPrintingInfo Copies(this PosPrintingInfo printingInfo, int copies)
        {
            printingInfo.Copies = copies;
            return printingInfo;
        }

        /// <summary>
        /// Pulses the drawer at once, ignoring the OpenDrawer and WhenOpenDrawer properties.
        /// </summary>
        public static PosPrintingInfo OpenDrawer(this PosPrintingInfo printingInfo)
        {
            JustOpenDrawer(printingInfo);
            return printingInfo;
        }

        /// <summary>
        /// Only records the choice; the pulse happens inside PrintDocument after the last copy.
        /// </summary>
        public static PosPrintingInfo OpenDrawerAfterPrinting(this PosPrintingInfo printingInfo)
        {
            printingInfo.WhenOpenDrawer = PosPrintingInfo.WhenToOpenDrawer.After;
            printingInfo.OpenDrawer=true;
            return printingInfo;
        }

        /// <summary>
        /// Only records the choice; PrintDocument pulses the drawer before building and sending the
        /// bytes.
        /// </summary>
        public static PosPrintingInfo OpenDrawerBeforePrinting(this PosPrintingInfo printingInfo)
        {
            printingInfo.WhenOpenDrawer = PosPrintingInfo.WhenToOpenDrawer.Before;
            printingInfo.OpenDrawer = true;
            return printingInfo;
        }

        public static PosPrintingInfo DontOpenDrawer(this PosPrintingInfo printingInfo)
        {
            printingInfo.OpenDrawer = false;
            return printingInfo;
        }


        /// <summary>
        /// Uses the company info from settings, so the logo printed is the one from settings.
        /// </summary>
        public static async Task<PosPrintingInfo> PrintDocument(this PosPrintingInfo printingInfo, List<PrintingRow> rows)
        {
           return await PrintDocument(printingInfo, rows, Settings.InfoEmpresa);
        }

        /// <summary>
        /// Sends the rows once, as plain text and QR codes, with no logo, no copies loop and no
        /// drawer pulse. Errors are recorded with TipoInconsistencia.Error.
        /// </summary>
        public static async Task<PosPrintingInfo> PrintRows(this PosPrintingInfo printingInfo, List<PrintingRow> rows)
        {
            try
            {
                var bytesToPrint = OPosBuildRows(rows);
                await Send(printingInfo, bytesToPrint);
            }
            catch (System.Exception e)
            {
                // The exception is kept in EstadoValidar instead of being rethrown. The message
                // names PrintDocument and the serial port and baud rate even for a LAN printer.
                printingInfo.EstadoValidar.AddInconsistencia(string.Empty,
                    $"EvvaRex.Pos.EscPos.PrintDocument(portname:{printingInfo.OposPrinter.Port},baudrate:{printingInfo.OposPrinter.BaudRate})",
                    e,TipoInconsistencia.Error
                    );
            }
            finally
            {

            }

            return printingInfo;
        }

        /// <summary>
        /// Only Text and QrCode rows produce bytes; other row functions are dropped, and a QR row
        /// with null text adds nothing. The result always ends with a partial cut after a feed of
        /// 5.
        /// </summary>
        private static byte[] OPosBuildRows(List<PrintingRow> rows)
        {
            var lines = new List<byte[]>();
            var e = new ESCPOS_NET.Emitters.EPSON();
           

            

            foreach (var row in rows)
            {
                switch (row.Function)
                {
                    case PrintFunction.Text:
                        // The code page command comes before every text line, putting the printer
                        // in Windows-1252 for it. A null text prints as "--".
                        lines.Add(e.CodePage(CodePage.WPC1252));
                        lines.Add(e.PrintLine(row.OPosText ?? "--"));
                        break;
                    case PrintFunction.QrCode:
                        if (row.OPosText != null)
                            lines.Add(e.PrintQRCode(row.OPosText, TwoDimensionCodeType.QRCODE_MODEL2, Size2DCode.NORMAL, CorrectionLevel2DCode.PERCENT_7));
                        break;
                }
            }



            lines.Add(e.PartialCutAfterFeed(5));
            // ByteSplicer.Combine joins the chunks into one buffer in list order.
            var bytes = ByteSplicer.Combine(lines.ToArray());
            return bytes;
        }

       

        /// <summary>
        /// The steps run in order: an optional drawer pulse, building the bytes once, sending them
        /// Copies times, then an optional pulse after. Any exception that escapes is logged, added
        /// to EstadoValidar, and the same instance is returned.
        /// </summary>
        public static async Task<PosPrintingInfo> PrintDocument(this PosPrintingInfo printingInfo, List<PrintingRow> rows, InfoEmpresa info)
        {
            try
            {
                if (printingInfo.OpenDrawer && printingInfo.WhenOpenDrawer == PosPrintingInfo.WhenToOpenDrawer.Before) JustOpenDrawer(printingInfo);

                var bytes = await GetBytes(printingInfo, rows, info);
                // Example: with Copies = 2 the same bytes are sent twice, logged as copy 0 and
                // copy 1.
                for(var i = 0;i <printingInfo.Copies;i++)
                {
                    Logger.Information($"Printing copy {i}",i);
                    // SendDocument catches COM errors for each copy, so later copies are still
                    // tried. A LAN failure escapes to the catch below and skips the remaining
                    // copies and the pulse after printing.
                    await SendDocument(printingInfo, bytes);
                }
               

                if (printingInfo.OpenDrawer && printingInfo.WhenOpenDrawer == PosPrintingInfo.WhenToOpenDrawer.After) JustOpenDrawer(printingInfo);
            }
            catch (System.Exception e)
            {
                Logger.Error(e);
                printingInfo.EstadoValidar.AddInconsistencia(string.Empty,
                    $"EvvaRex.Pos.EscPos.PrintDocument(portname:{printingInfo.OposPrinter.Port},baudrate:{printingInfo.OposPrinter.BaudRate})",
                    e
                    );
            }

            return printingInfo;
        }

        private static void JustOpenDrawer(PosPrintingInfo printingInfo)
        {
            // The pulse goes over the network for a LAN printer and over the serial port otherwise.
            var openPin2 = printingInfo.CashDrawer?.OpenUsingPin2 ?? Settings.OposPrinterOpenChashPin2;
            if (printingInfo.OposPrinter.ConectionMode == OposPrinterConnetionMode.Lan)
            {
                var e = new ESCPOS_NET.Emitters.EPSON();
                try
                {
                    // The async send is waited on synchronously through Task.Run, and any failure
                    // is ignored, so a failed pulse never reaches PrintDocument's error handling.
                    Task.Run(() => Send(printingInfo, openPin2 ? e.CashDrawerOpenPin2() : e.CashDrawerOpenPin5())).GetAwaiter().GetResult();
                }
                catch
                {
                }
                return;
            }
            // This opens its own serial connection, separate from the one used for printing.
            OpenDrawer(printingInfo.OposPrinter.Port, printingInfo.OposPrinter.BaudRate, openPin2);
        }

        public static void OpenDrawer(string port, int baudRate, bool openPin2)
        {

            // A null, empty or whitespace port returns without sending anything.
            if (port.IsNullOrEmptyOrWhiteSpace())
                return;
            try
            {


                using var printer = new ESCPOS_NET.SerialPrinter(portName: port, baudRate: baudRate);
                var e = new ESCPOS_NET.Emitters.EPSON();
                // openPin2 picks between the two drawer-kick commands, pin 2 or pin 5.
                printer?.Write(openPin2 ? e.CashDrawerOpenPin2() : e.CashDrawerOpenPin5());

                // Keeps the port open for 200 ms before the using declaration disposes it. Any
                // error in this block is swallowed.
                Thread.Sleep(200);
            }
            catch 
            {
                
            }
            
        }

        /// <summary>
        /// Raw delivery used by PrintRows and the LAN drawer pulse. Unlike SendDocument it catches
        /// nothing, so its callers see every failure.
        /// </summary>
        private static async Task Send(PosPrintingInfo printingInfo, byte[] bytesToPrint)
        {
            switch (printingInfo.OposPrinter.ConectionMode)
            {
                case OposPrinterConnetionMode.Com:
                    using (var printer = new ESCPOS_NET.SerialPrinter(portName: printingInfo.OposPrinter.Port, baudRate: printingInfo.OposPrinter.BaudRate))
                    {
                        printer?.Write(bytesToPrint);
                        // The sleep runs before the printer is disposed at the end of the using
                        // block.
                        Thread.Sleep(printingInfo.SleepTimeAfterPrint);

                    }
                    break;
                case OposPrinterConnetionMode.Lan:
                    // The connection string joins IPV4 and LanPort with a colon; for example, a
                    // LanPort of 9100 is written as "9100" by ToString("G0"). A new connection
                    // object is created for every send.
                    var lanPrinter = new ImmediateNetworkPrinter(new ImmediateNetworkPrinterSettings()
                    {

                        ConnectionString = printingInfo.OposPrinter.IPV4 + ":" + printingInfo.OposPrinter.LanPort.ToString("G0"),
                        PrinterName = "TestPrinter"
                    });
                    await lanPrinter?.WriteAsync(bytesToPrint) ;                    
                    break;
                default:
                    // Any other connection mode throws. PrintRows and PrintDocument record this in
                    // EstadoValidar.
                    throw new NotSupportedException($"Connection mode {printingInfo.OposPrinter.ConectionMode} is not supported");
            }
        }

        /// <summary>
        /// Delivery of each copy for PrintDocument. Serial failures are logged and recorded here
        /// without being rethrown, while LAN failures propagate to the caller.
        /// </summary>
        private static async Task SendDocument(PosPrintingInfo printingInfo, byte[] bytesToPrint)
        {
            switch (printingInfo.OposPrinter.ConectionMode)
            {
                case OposPrinterConnetionMode.Com:
                    Logger.Information("Printing on COM");
                    try
                    {
                        using (var printer = new ESCPOS_NET.SerialPrinter(portName: printingInfo.OposPrinter.Port, baudRate: printingInfo.OposPrinter.BaudRate))
                        {
                            Logger.Information($"Printing on COM {printingInfo.OposPrinter.Port} at {printingInfo.OposPrinter.BaudRate}", printingInfo);
                            printer?.Write(bytesToPrint);
                            Thread.Sleep(printingInfo.SleepTimeAfterPrint);
                        }
                    }
                    catch (System.Exception e)
                    {
                        Logger.Error($"Error printing on COM {printingInfo.OposPrinter.Port} at {printingInfo.OposPrinter.BaudRate}");
                        Logger.Error(e);
                        printingInfo.EstadoValidar.AddInconsistencia(string.Empty,
                            $"EvvaRex.Pos.EscPos.PrintDocument(portname:{printingInfo.OposPrinter.Port},baudrate:{printingInfo.OposPrinter.BaudRate})",
                            e
                            );
                    }
                    break;
                case OposPrinterConnetionMode.Lan:
                    var lanPrinter = new ImmediateNetworkPrinter(new ImmediateNetworkPrinterSettings()
                    {

                        ConnectionString = printingInfo.OposPrinter.IPV4 + ":" + printingInfo.OposPrinter.LanPort.ToString("G0"),
                        PrinterName = "TestPrinter"
                    });
                    await lanPrinter?.WriteAsync(bytesToPrint) ;
                    break;
                default:
                    throw new NotSupportedException($"Connection mode {printingInfo.OposPrinter.ConectionMode} is not supported");
            }
        }

        /// <summary>
        /// The ESC/POS bytes of a receipt for a printer the caller reaches itself (a browser or a
        /// device): the company logo when it has one, the rows in order, each barcode row as a
        /// CODE128 barcode with its text below (and as a QR code too when dualBarcodeCodes is
        /// set), and the cut when withPaperCut is set.
        /// </summary>
        public static byte[] BuildEscPosBytes(List<PrintingRow> rows, InfoEmpresa info, bool withPaperCut = true, bool dualBarcodeCodes = false)
        {
            var lines = new List<byte[]>();
            var epson = new ESCPOS_NET.Emitters.EPSON();
            // A null info skips the logo, which the H10 form relies on to leave the header out.
            // This path does not check DontPrintLogo.
            if (info?.LogoBytes != null)
            {
                lines.Add(epson.CenterAlign());
                lines.Add(epson.PrintImage(info.LogoBytes, true));
            }
            foreach (var row in rows)
            {
                switch (row.Function)
                {
                    case PrintFunction.QrCode:
                        if (row.OPosText != null)
                            lines.Add(epson.PrintQRCode(row.OPosText, TwoDimensionCodeType.QRCODE_MODEL2, Size2DCode.NORMAL, CorrectionLevel2DCode.PERCENT_7));
                        break;
                    case PrintFunction.Barcode:
                    case PrintFunction.Barcode128:
                        // For barcodes, Text is used in preference to OPosText. A value that is
                        // blank after trimming produces no barcode at all.
                        var code = (row.Text ?? row.OPosText)?.Trim();
                        if (string.IsNullOrEmpty(code)) break;
                        lines.Add(Code128(code));
                        if (dualBarcodeCodes)
                            lines.Add(epson.PrintQRCode(code, TwoDimensionCodeType.QRCODE_MODEL2, Size2DCode.NORMAL, CorrectionLevel2DCode.PERCENT_7));
                        break;
                    // Every other function, Text included, prints as a line in Windows-1252, with
                    // null text shown as "--".
                    default:
                        lines.Add(epson.CodePage(CodePage.WPC1252));
                        lines.Add(epson.PrintLine(row.OPosText ?? "--"));
                        break;
                }
            }
            if (withPaperCut) lines.Add(epson.PartialCutAfterFeed(5));
            return ByteSplicer.Combine(lines.ToArray());
        }

        /// <summary>
        /// CODE128 (code set B) barcode, 80 dots high, with its text printed below: GS h, GS H and
        /// GS k of the ESC/POS command set.
        /// </summary>
        static byte[] Code128(string code)
        {
            // The "{B" prefix selects code set B and is sent inside the data, so the length byte
            // counts it. Example: code "12345" gives 7 data bytes and a length byte of 7.
            // Encoding.ASCII turns characters outside ASCII into '?'.
            var data = System.Text.Encoding.ASCII.GetBytes("{B" + code);
            // GS h 80 sets the bar height, GS H 2 puts the readable text below the bars, and GS k
            // 73 selects CODE128 with an explicit length byte before the data.
            var bytes = new List<byte> { 0x1D, (byte)'h', 80, 0x1D, (byte)'H', 2, 0x1D, (byte)'k', 73, (byte)data.Length };
            bytes.AddRange(data);
            return bytes.ToArray();
        }

        /// <summary>
        /// Builds the bytes PrintDocument sends for every copy. The logo is printed unless
        /// DontPrintLogo is set or the info has none, then only Text and QrCode rows, then the cut.
        /// Barcode rows are dropped here, unlike in BuildEscPosBytes.
        /// </summary>
        private static async Task<byte[]> GetBytes(PosPrintingInfo printingInfo, List<PrintingRow> rows, InfoEmpresa info)
        {


            var lines = new List<byte[]>();
            var epson = new ESCPOS_NET.Emitters.EPSON();

            Logger.Information($"Can Print Logo DontPrintLogo= {printingInfo.OposPrinter.DontPrintLogo}, is logo null= {info.LogoBytes == null} ");

            if (printingInfo.OposPrinter.DontPrintLogo == false && info.LogoBytes != null)
            {
                lines.Add(epson.CenterAlign());
                // Unlike BuildEscPosBytes, this passes the printer's legacy-image flag and
                // LogoMaxWidth to PrintImage.
                lines.Add(epson.PrintImage(info.LogoBytes, true, printingInfo.OposPrinter.OposPrintLegacyImages, printingInfo.LogoMaxWidth));
               
                // This pause, and the one after each QR row, only delays the build and adds
                // nothing to the byte stream.
                await Task.Delay(100);
                Logger.Information($"Logo printed", info.LogoBytes); 
            }


            foreach (var row in rows)
            {
                switch (row.Function)
                {
                    case PrintFunction.Text:
                        lines.Add(epson.CodePage(CodePage.WPC1252));
                        lines.Add(epson.PrintLine(row.OPosText ?? "--"));
                        break;
                    case PrintFunction.QrCode:
                        if (row.OPosText != null)
                        {
                            lines.Add(epson.PrintQRCode(row.OPosText, TwoDimensionCodeType.QRCODE_MODEL2, Size2DCode.NORMAL, CorrectionLevel2DCode.PERCENT_7));
                            await Task.Delay(100);
                        }
                        break;
                }
            }

            lines.Add(epson.PartialCutAfterFeed(5));
            var bytes = ByteSplicer.Combine(lines.ToArray());
            return bytes;
        }

            /// <summary>
        /// The ESC/POS bytes of a ticket for a handheld terminal's printer (H10): the left margin
        /// of numMarginLeftDots first, the company logo when bitAddHeader is set, the rows as the
        /// other form writes them, a centred copy line when bitIncludeStoreCopyMarker is set, a
        /// feed when the document brings no footer of its own, the cut, and the margin set back.
        /// </summary>
        public static byte[] BuildEscPosBytes(List<PrintingRow> rows, InfoEmpresa info, bool bitAddHeader, bool bitDocHasFooter, bool bitIncludeStoreCopyMarker, int numMarginLeftDots)
        {
            var epson = new ESCPOS_NET.Emitters.EPSON();
            // The named withPaperCut argument binds this call to the other overload, which builds
            // the rows without a cut, so the only cut is the one added below. Passing null info
            // there drops the logo when bitAddHeader is false.
            var lines = new List<byte[]> { LeftMargin(numMarginLeftDots), BuildEscPosBytes(rows, bitAddHeader ? info : null, withPaperCut: false) };
            if (bitIncludeStoreCopyMarker)
            {
                lines.Add(epson.CenterAlign());
                lines.Add(epson.PrintLine(PLabels.GENERAL_Copia.ToUpperInvariant()));
            }
            // ESC d 3 prints and feeds three lines. It is added only when the document has no
            // footer of its own.
            if (!bitDocHasFooter) lines.Add(new byte[] { 0x1B, (byte)'d', 3 });
            lines.Add(epson.PartialCutAfterFeed(5));
            // The margin is set back to zero after the cut, so later jobs on this printer do not
            // inherit the offset. LeftMargin writes the dots low byte first, so 300 becomes 44 and
            // then 1.
            lines.Add(LeftMargin(0));
            return ByteSplicer.Combine(lines.ToArray());
        }

        /// <summary>
        /// The ESC/POS bytes of the ticket's barcode alone, for the H10 printer: CODE128 with its
        /// text below at the left margin given, then the cut; no bytes for an empty value.
        /// </summary>
        public static byte[] BuildH10BarcodeEscPosBytes(string value, int numMarginLeftDots)
        {
            if (string.IsNullOrWhiteSpace(value)) return Array.Empty<byte>();
            var epson = new ESCPOS_NET.Emitters.EPSON();
            // Uses the same margin, cut and margin-reset framing as the H10 ticket form, around a
            // single trimmed CODE128 barcode.
            return ByteSplicer.Combine(LeftMargin(numMarginLeftDots), Code128(value.Trim()), epson.PartialCutAfterFeed(5), LeftMargin(0));
        }

        /// <summary>GS L nL nH: the left margin in dots.</summary>
        static byte[] LeftMargin(int dots)
            => new byte[] { 0x1D, (byte)'L', (byte)(dots & 0xFF), (byte)((dots >> 8) & 0xFF) };
    }
}
