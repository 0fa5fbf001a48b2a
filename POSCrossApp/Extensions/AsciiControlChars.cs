namespace POSCrossApp.Extensions
{
	/// <summary>
	/// ASCII control characters
	/// </summary>
	public static class AsciiControlChars
	{
		/// <summary>
		/// Null.
		/// Originally intended to allow gap filling on the punched tape.
		/// </summary>
		public const char Nul = '\0';
		/// <summary>
		/// Form feed.
		/// To cause a printer to eject paper to the top of the next page, or a video terminal to clear the screen.
		/// </summary>
		public const char FormFeed = '\f';
		/// <summary>
		/// Escape.
		/// To cause a variety of meanings depending on the context.
		/// </summary>
		public const char Escape = (char)27;
		/// <summary>
		/// Line feed (newline).
		/// To cause a printer to advance its paper, or a video terminal or display to move down to the next line,
		/// or to the console to produce an action equivalent to pressing the return or enter key.
		/// </summary>
		public const char Newline = '\n';
		/// <summary>
		/// Group Separator
		/// </summary>
		public const char GroupSeparator = (char)29;
		/// <summary>
		/// Horizontal tab.
		/// To move the printer to the next horizontal tabulation position.
		/// </summary>
		public const char HorizontalTab = '\t';
		/// <summary>
		/// Vertical tab.
		/// </summary>
		public const char VerticalTab = (char)0x11;
		/// <summary>
		/// Carriage return.
		/// To move the print head or cursor at or near to the left margin of the printable area.
		/// Used mostly with <see cref="Newline"/> which does the cursor move down.
		/// </summary>
		public const char CarriageReturn = '\r';
		/// <summary>
		/// Cancel.
		/// To indicate that the data preceding it is in error.
		/// As a result, this data is to be ignored.
		/// The specific meaning of this must be defined in a particular application or file transfer.
		/// </summary>
		public const char Cancel = (char)0x18;
		/// <summary>
		/// Data Link Escape.
		/// To cause data sent to the printer, or a memory, to be identified as non-print data.
		/// Data is said to be in transparent mode or bypass mode.
		/// Originally intended to allow network devices to signal to each other
		/// that the subsequent messages can contain any characters in order to accommodate
		/// the transmission of machine-readable data.  e.g. IP addresses of machines.
		/// </summary>
		public const char DataLinkEscape = (char)0x10;
		/// <summary>
		/// End of transmission.
		/// Used to terminate a communication.
		/// </summary>
		public const char EndOfTransmission = '\u0004';
		/// <summary>
		/// File Separator
		/// </summary>
		public const char FileSeparator = (char)28;
	}
}
