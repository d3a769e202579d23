/*
 * Reads and writes text files as raw bytes through BinaryReader and BinaryWriter, converting
 * between bytes and strings with a chosen code page. Reader either returns the whole file at once
 * or walks it line by line, counting consumed bytes against the length taken when the file was
 * opened. Writer encodes each string and appends CR LF. Both set Codepage through a property after
 * construction, and both are disposed to close the underlying stream.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace ZallaFen
{
	// handler for ansi text

	public class AnsiFileHandler
	{
		/// <summary>
		/// Each value is the code page number handed to Encoding.GetEncoding.
		/// </summary>
		public enum enuCodepages { windows_1252 = 1252, german_437 = 437, utf8 = 65001 };

		#region temp files

		#region reader
		public class Reader
		{
			const byte CR = 13;
			const byte LF = 10;
			const byte EOF = 0x1A;
			BinaryReader mBinReader;
			long mlFileLength = 0;
			/// <summary>
			/// Only ReadLine advances this count, and ReadAllBytes leaves it unchanged.
			/// </summary>
			int miBytesRead = 0;
			enuCodepages miCodepage = enuCodepages.utf8;

			public Reader(string path)
			{
				FileInfo fi = new FileInfo(path);
				FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
				// The field initializer has already run, so this reader is always built with
				// UTF-8, whatever Codepage is set to later. That encoding only affects PeekChar,
				// because bytes are otherwise read raw.
				mBinReader = new BinaryReader(fs, System.Text.Encoding.GetEncoding((int)this.Codepage));
				mlFileLength = fi.Length;
			}
			public enuCodepages Codepage { get { return miCodepage; } set { miCodepage = value; } }
			public long FileLength { get { return mlFileLength; } }

			public void Dispose()
			{
				//be sure to dispose even in error case !
				try { if (mBinReader != null) mBinReader.Close(); }
				catch { }
				GC.SuppressFinalize(this);
			}

			/// <summary>
			///		Reads all bytes from the file
			///	</summary>
			/// <returns></returns>
			public byte[] ReadAllBytes()
			{
				byte[] result = null;
				// An empty file yields null rather than an empty array, and ReadAllText passes
				// that null on.
				if (mlFileLength > 0)
				{
					result = mBinReader.ReadBytes((int)mlFileLength);
				}
				return result;
			}

			public string ReadAllText()
			{
				var bytes = ReadAllBytes();
				if (bytes == null)
					return null;

				Encoding encoding = miCodepage == enuCodepages.utf8
							? Encoding.UTF8 
							: Encoding.GetEncoding((int)this.miCodepage);

				return encoding.GetString(bytes); 
			}

			/// <summary>
			///		reads one line as string
			///	</summary>
			/// <returns></returns>
			public string ReadLine()
			{
				try
				{
					// Null only at the end of the file; an empty line is "".
					if (miBytesRead >= mlFileLength)
					{
						return null;
					}
					byte[] result = new byte[4096]; // max length = 4096 bytes
					byte bRead;
					int iLen = 0;
					bool bEndLine = false;


					while (!bEndLine)
					{
						if (miBytesRead >= mlFileLength)
						{
							bEndLine = true;
						}
						else
						{
							bRead = mBinReader.ReadByte();
							// Only a CR directly followed by LF ends a line; a lone CR or LF stays
							// in the line's bytes. For the bytes a b CR LF c d, the first call
							// returns "ab" with miBytesRead at 4, the second returns "cd" at 6,
							// and the third returns null.
							if ((bRead == CR) && (mBinReader.PeekChar() == LF))
							{
								bRead = mBinReader.ReadByte(); // read LF
								miBytesRead += 2;
								bEndLine = true;
							}
							else
							{
								result[iLen] = bRead;
								miBytesRead++;
								iLen++;
							}
						}
					}

					if (iLen == 0)
					{
						return string.Empty;
					}
					else
					{
						return System.Text.Encoding.GetEncoding((int)this.Codepage).GetString(result, 0, iLen);
					}

				}
				catch (Exception)
				{
					// Any exception while reading also yields null, the same value that marks end
					// of file.
					return null;
				}
			}


		}
		#endregion reader
		//-----------------------------------------------------------------------------------

		#region writer
		public class Writer
		{
			const byte CR = 13;
			const byte LF = 10;
			BinaryWriter mBinWriter;
			enuCodepages miCodepage = enuCodepages.utf8;

			public Writer(string path)
			{
				FileInfo fi = new FileInfo(path);
				FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
				// No encoding is given because only byte arrays and single bytes are written.
				mBinWriter = new BinaryWriter(fs);
			}

			public Writer(string path, FileMode mode)
			{
				FileInfo fi = new FileInfo(path);
				FileStream fs = new FileStream(path, mode, FileAccess.Write);
				mBinWriter = new BinaryWriter(fs);
			}

			public enuCodepages Codepage { get { return miCodepage; } set { miCodepage = value; } }
			public void Dispose()
			{
				try { if (mBinWriter != null) mBinWriter.Close(); }
				catch { }
				GC.SuppressFinalize(this);
			}

			public void WriteLine(string rec)
			{
				byte[] bin = System.Text.Encoding.GetEncoding((int)this.Codepage).GetBytes(rec);

				// Write(byte[]) writes the bytes as they are, with no length prefix.
				mBinWriter.Write(bin);

				// line end is always CR LF
				mBinWriter.Write(CR);
				mBinWriter.Write(LF);
			}

			/// <summary>
			///		writes MultilineText splitted in Lines 
			///	</summary>
			/// <param name="text"></param>
			public void WriteText(string text)
			{
				// Because the text is split on Environment.NewLine, text that ends in a newline
				// gives a final empty line, written as a bare CR LF.
				var lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
				for (var i = 0; i < lines.Length; i++)
				{
					WriteLine(lines[i]);
				}
			}
		}
		#endregion writer

		#endregion tempfiles
	}
}
