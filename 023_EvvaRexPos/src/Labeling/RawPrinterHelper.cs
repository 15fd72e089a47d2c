using System;
using System.Runtime.InteropServices;                      // Needed for DllImport and Marshalling
using System.IO;                                    // Needed for binary IO

namespace EvvaRex.Pos.Labeling;

public class RawPrinterHelper
{
	//To open the printer.
	[DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

	//To close the opened printer.
	[DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	public static extern bool ClosePrinter(IntPtr hPrinter);

	//Structure to define the type of the document and the file Name of the document.
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public class DOCINFOA
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public string? pDocName;
		[MarshalAs(UnmanagedType.LPStr)]
		public string? pOutputFile;
		[MarshalAs(UnmanagedType.LPStr)]
		public string? pDataType;
	}

	//To define the kind of document that we will be sending.
	[DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

	//To Close Document.
	[DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	public static extern bool EndDocPrinter(IntPtr hPrinter);

	//To Start Printing on a page.
	[DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	public static extern bool StartPagePrinter(IntPtr hPrinter);

	//To End Printing on a page.
	[DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	public static extern bool EndPagePrinter(IntPtr hPrinter);

	//To write into the printer.
	[DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);

	// SendBytesToPrinter()
	// When the function is given a printer name and a pointer to
	// a buffer containing a RAW Printer language data,
	// the function sends this data to the printer spooler as a raw job
	// It return true on success else false on failure
	public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
	{
		// dwError is set on failure but never returned; callers get only the bool.
		Int32 dwError = 0, dwWritten = 0;
		IntPtr hPrinter = new IntPtr(0);
		DOCINFOA? di = new DOCINFOA();
		bool bSuccess = false;
#pragma warning disable
		di.pDocName = "My C#.NET RAW Document";
#pragma warning restore

		// RAW tells the spooler to pass the bytes to the printer without rendering them.
		di.pDataType = "RAW";

		// Open the printer
		if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
		{
			// Start doc
			if (StartDocPrinter(hPrinter, 1, di))
			{
				// StartPage Printer
				if (StartPagePrinter(hPrinter))
				{
					// Write your Bytes
					bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
					// Each End call pairs with its Start only when that Start succeeded, and
					// ClosePrinter runs whenever OpenPrinter did, so a failure partway still
					// releases the handle.
					EndPagePrinter(hPrinter);
				}
				EndDocPrinter(hPrinter);
			}
			ClosePrinter(hPrinter);
		}
		// No print job found or job was unsuccessful
		if (bSuccess == false)
		{
			// GetLastWin32Error can be read because the imports set SetLastError = true.
			dwError = Marshal.GetLastWin32Error();
		}
		return bSuccess;
	}

	//SendFileToPrinter() When the function gets a printer name and a file name,
	// the function reads the contents of the file and send the content to the
	// printer
	// Return true on success, false on failure
	public static bool SendFileToPrinter(string szPrinterName, string szFileName)
	{
		// Open the file
		using FileStream? fs = new FileStream(szFileName, FileMode.Open);
		// Create a BinaryReader on the file
		using BinaryReader? br = new BinaryReader(fs);

#pragma warning disable
		Byte[] bytes = new Byte[fs.Length];
#pragma warning restore
		bool success = false;
		// Unmanaged pointer.

		IntPtr ptrUnmanagedBytes = new IntPtr(0);
		// Files over int.MaxValue bytes make Convert.ToInt32 throw before anything is sent.
		int? nLength = Convert.ToInt32(fs.Length);
		// Read contents of the file into the array

#pragma warning disable
		bytes = br.ReadBytes((Int32)nLength);
#pragma warning restore
		// Allocate some unmanaged memory for those bytes.

		ptrUnmanagedBytes = Marshal.AllocCoTaskMem((Int32)nLength);
		// Copy the managed byte array into the unmanaged array.

		Marshal.Copy(bytes, 0, ptrUnmanagedBytes, (Int32)nLength);
		// Send the unmanaged bytes to the printer.

#pragma warning disable
		success = SendBytesToPrinter(szPrinterName, ptrUnmanagedBytes, (Int32)nLength);
#pragma warning restore
		// Free the unmanaged memory that you allocated earlier.

		Marshal.FreeCoTaskMem(ptrUnmanagedBytes);
		// The unmanaged buffer is freed before returning, whatever the send result.
		return success;
	}

	// When the function is given a string and a printer name,
	// the function sends the string to the printer as raw bytes
	public static bool SendStringToPrinter(string szPrinterName, string szString)
	{
		// dwCount is the character count, which equals the byte count only when every character
		// becomes one ANSI byte.
		IntPtr pBytes;
		Int32 dwCount;
		// How many characters are in the string?

		dwCount = szString.Length;
		// Assume that the printer is expecting ANSI text, and then convert
		// the string to ANSI text.

		pBytes = Marshal.StringToCoTaskMemAnsi(szString);
		// Send the converted ANSI string to the printer.

		bool bSuccess = SendBytesToPrinter(szPrinterName, pBytes, dwCount);
		Marshal.FreeCoTaskMem(pBytes);
		// Returns what SendBytesToPrinter reports.
		return bSuccess;
	}
}
