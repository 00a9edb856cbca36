/*
 * Packs and unpacks the bodies exchanged with the ConsoliAds server: CompressJson gzips a JSON
 * text into base64, storing it in uncompressed deflate blocks written by CopyEncoder, and UnZip
 * turns a base64 gzip reply back into text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Unity.IO.Compression;

public static class CAAdnetworkUtils
{
	// CopyEncoder writes at most this many bytes in one stored block.
	private const int MaxBlock = 65531;

	public static string CompressJson(string json)
	{
		byte[] data = Encoding.UTF8.GetBytes(json);
		DeflateInput input = new DeflateInput();
		input.Buffer = data;
		input.StartIndex = 0;
		input.Count = data.Length;

		// Every block takes its data plus one header byte and four length bytes.
		byte[] deflate = new byte[data.Length + 5 * (data.Length / MaxBlock + 1) + 8];
		OutputBuffer output = new OutputBuffer(deflate);
		CopyEncoder encoder = new CopyEncoder();
		bool isFinal;
		do
		{
			isFinal = input.Count <= MaxBlock;
			encoder.GetBlock(input, output, isFinal);
		} while (!isFinal);

		MemoryStream gzip = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(gzip);
		// gzip header: magic, method deflate, no flags, no time, no extra flags, unknown OS.
		writer.Write(new byte[] { 0x1f, 0x8b, 8, 0, 0, 0, 0, 0, 0, 0xff });
		writer.Write(deflate, 0, output.BytesWritten);
		writer.Write(Crc32(data));
		writer.Write((uint)data.Length);
		writer.Flush();
		return Convert.ToBase64String(gzip.ToArray());
	}

	public static string UnZip(string value)
	{
		using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(value)), CompressionMode.Decompress))
		using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
		{
			return reader.ReadToEnd();
		}
	}

	private static uint Crc32(byte[] data)
	{
		uint crc = 0xFFFFFFFF;
		foreach (byte b in data)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++)
			{
				crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
		}
		return ~crc;
	}
}
