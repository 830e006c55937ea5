/*
 * Copies every stream that FileStreams lists for one file onto another file, and turns byte counts
 * into size strings. CopyStream opens each source stream, adds a stream of the same name to the
 * destination, and copies it in 1024-byte blocks. FormatSize picks the KB, MB or GB resource
 * format and prints a truncated whole number.
 */
using System;
using System.IO;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.MIBELIXObjects;
using System.Windows.Forms;
using System.Globalization;

namespace MIBELIX.UIControl
{
	public static class StreamUtil
	{
        public static int GetStreamCount(string src)
        {
            FileStreams srcStreams = new FileStreams(src);

            return srcStreams.Count;


        }

		internal static void CopyStream(string src, string dst)
		{
			FileStreams srcStreams = new FileStreams(src);
			// Returning here means the destination FileStreams object is never created when the
			// source lists no streams.
			if (srcStreams.Count <= 0)
			{
				return;
			}

			const int BLOCK_SIZE = 1024;
			byte[] buffer = new byte[BLOCK_SIZE];
			FileStreams dstStreams = new FileStreams(dst);
			FileStreams.StreamEnumerator streamCollection = srcStreams.GetEnumerator();
			while (streamCollection.MoveNext())
			{
				StreamInfo info = streamCollection.Current;
				FileStream srcFStream = info.Open(FileMode.Open);

				dstStreams.Add(info.Name);
				// The name is added to dstStreams first so that the indexer can find it before it
				// is opened with Create.
				FileStream dstFStream = dstStreams[info.Name].Open(FileMode.Create);
				// Each write uses only bytesRead, so a 2500-byte stream is copied as 1024, 1024
				// and 452 bytes. The loop stops when Read returns 0.
				int bytesRead = srcFStream.Read(buffer, 0, BLOCK_SIZE);
				while (bytesRead > 0)
				{
					dstFStream.Write(buffer, 0, bytesRead);
					bytesRead = srcFStream.Read(buffer, 0, BLOCK_SIZE);
				}
				dstFStream.Close();
				srcFStream.Close();
			}
		}

		public static string FormatSize(ulong lSize)
		{
			String strRet = String.Empty;

			NumberFormatInfo formatInfo = new NumberFormatInfo();
			ulong scaledSize = 0;

			// Below 1024 bytes, zero shows as "0" and any value from 1 to 1023 shows as "1", so a
			// non-empty file never reads 0 KB.
			if (lSize < 1024)
			{
				if (0 == lSize)
				{
					strRet = String.Format(MIBELIX.UIControl.Properties.Resources.SizeKB, "0");
				}
				else
				{
					strRet = String.Format(MIBELIX.UIControl.Properties.Resources.SizeKB, "1");
				}
			}
			else if (lSize < 1024 * 1024)
			{
				// Integer division truncates, so 1536 bytes gives 1. The "n" format writes "1.00",
				// and the Replace call strips it to "1".
				scaledSize = lSize / 1024;
				strRet = String.Format(MIBELIX.UIControl.Properties.Resources.SizeKB, scaledSize.ToString("n", formatInfo));
				strRet = strRet.Replace(".00", "");

			}
			else if (lSize < 1024 * 1024 * 1024)
			{
				scaledSize = lSize / (1024 * 1024);
				strRet = String.Format(MIBELIX.UIControl.Properties.Resources.SizeMB, scaledSize.ToString("n", formatInfo));
				strRet = strRet.Replace(".00", "");
			}
			else
			{
				// 2000 GB formats as "2,000.00" and then "2,000", because the new NumberFormatInfo
				// uses a comma group separator.
				scaledSize = lSize / (1024 * 1024 * 1024);
				strRet = String.Format(MIBELIX.UIControl.Properties.Resources.SizeGB, scaledSize.ToString("n", formatInfo));
				strRet = strRet.Replace(".00", "");
			}

			return strRet;
		}
	}
}
