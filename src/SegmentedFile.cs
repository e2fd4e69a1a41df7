/*
 * Stores a chain of byte blocks at the tail of one file and reads them back by walking from the
 * end toward the start. WriteBlock appends each block followed by a four-byte length, a four-byte
 * counter and a marker, and SaveFile and DeleteEntry feed it another file's whole contents.
 * ReadSegment and ReadEntry walk that layout backwards, and a caller can pass offsetFromEnd from
 * one read to the next to continue past blocks already returned.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Appends data blocks to a file and reads them back from the end of the file.
/// Each block is followed by its length, a counter and a marker.
/// </summary>
internal class SegmentedFile : IDisposable
{
    public const int HighBitMask = 1073741824;
    public const int FourByteLength = 4;
    public const int TwoByteLength = 2;
    public const int OneByteLength = 1;
    public const int FourByteAlignment = 4;

    /// <summary>
    /// Reads size buffers and step by PrimaryMarker.Length for either marker, so blocks with
    /// AlternateMarker walk correctly only if both markers have the same length.
    /// </summary>
    private static byte[] PrimaryMarker;
    private static byte[] AlternateMarker;

    private Stream stream;

    [DllImport("kernel32.dll", EntryPoint = "CreateFileW")]
    public static extern nint CreateFileW([In][MarshalAs(UnmanagedType.LPWStr)] string fileName, uint desiredAccess, uint shareMode, [In] nint securityAttributes, uint creationDisposition, uint flagsAndAttributes, [In] nint templateFile);

    /// <summary>
    /// Starts at zero on every open and is written into each block's trailer.
    /// </summary>
    private int blockCounter = 0;
    private byte[] currentMarker = null;

    public SegmentedFile(string path, bool useAlternateMarker, bool readOnly)
    {
        // FileMode.Open throws if the file does not exist; other processes may still read it while
        // it is open.
        stream = new FileStream(path, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite, FileShare.Read);
        if (useAlternateMarker)
        {
            currentMarker = AlternateMarker;
        }
        else
        {
            currentMarker = PrimaryMarker;
        }
    }

    /// <summary>
    /// Walks back from the given offset (counted from the end of the file) over
    /// index + 1 blocks and returns the data of the last one reached.
    /// </summary>
    public byte[] ReadSegment(int index, ref long offsetFromEnd, out bool alternate)
    {
        alternate = false;
        byte[] marker = new byte[PrimaryMarker.Length];
        byte[] lengthBytes = new byte[4];
        byte[] counterBytes = new byte[4];
        int length = 0;

        // Positions are measured back from the end, so offsetFromEnd 0 starts after the last
        // block, and a value returned by an earlier call resumes just before the block it
        // returned.
        stream.Seek(0L, SeekOrigin.End);
        stream.Seek(-offsetFromEnd, SeekOrigin.Current);

        for (int i = 0; i <= index; i++)
        {
            stream.Seek(-PrimaryMarker.Length, SeekOrigin.Current);
            stream.Read(marker, 0, PrimaryMarker.Length);
            stream.Seek(-PrimaryMarker.Length, SeekOrigin.Current);

            if (!CompareBytes(marker, PrimaryMarker))
            {
                if (!CompareBytes(marker, AlternateMarker))
                {
                    // When the bytes match neither marker, FindMarker rescans from the end of the
                    // file and stops at the first marker it meets; if it finds none, the read
                    // throws.
                    if (!FindMarker(marker, out alternate))
                    {
                        throw new Exception(StringTable.Get(19259));
                    }
                }
                else
                {
                    alternate = true;
                }
            }

            // Steps back over the four-byte counter, then reads the four-byte length in front of
            // it and ends at that field's start.
            stream.Seek(-4L, SeekOrigin.Current);
            stream.Read(counterBytes, 0, 4);
            stream.Seek(-4L, SeekOrigin.Current);
            stream.Seek(-4L, SeekOrigin.Current);
            stream.Read(lengthBytes, 0, 4);
            stream.Seek(-4L, SeekOrigin.Current);
            length = BitConverter.ToInt32(lengthBytes, 0);
            // A length larger than the bytes before the current position would seek before the
            // start of the file.
            if (length < 0 || length > stream.Position)
            {
                throw new Exception(StringTable.Get(19259));
            }
            stream.Seek(-length, SeekOrigin.Current);
        }

        // Example: for one 10-byte block with an M-byte marker, offsetFromEnd 0 and index 0, the
        // loop reads the marker, the counter and length 10, then this returns those bytes and sets
        // offsetFromEnd to 18 + M.
        byte[] data = new byte[length];
        stream.Read(data, 0, length);
        stream.Seek(-length, SeekOrigin.Current);
        offsetFromEnd = stream.Length - stream.Position;
        return data;
    }

    public byte[] ReadEntry(int index, string password, ref long offsetFromEnd, out bool alternate)
    {
        byte[] data = ReadSegment(index, ref offsetFromEnd, out alternate);
        if (data != null)
        {
            data = DataTransformer.Transform(data, password);
        }
        return data;
    }

    public void WriteBlock(byte[] data)
    {
        stream.Seek(0L, SeekOrigin.End);
        stream.Write(data, 0, data.Length);
        stream.Write(BitConverter.GetBytes(data.Length), 0, 4);
        stream.Write(BitConverter.GetBytes(blockCounter), 0, 4);
        stream.Write(currentMarker, 0, currentMarker.Length);
        blockCounter++;
    }

    public void SaveFile(string path, string password)
    {
        byte[] data = ReadAllBytes(path);
        if (data != null)
        {
            // Only a non-empty password sends the bytes through DataTransformerB before they are
            // appended; otherwise they are stored as read.
            if (!string.IsNullOrEmpty(password))
            {
                data = DataTransformerB.Transform(data, password);
            }
            WriteBlock(data);
        }
    }

    public void DeleteEntry(string path)
    {
        byte[] data = ReadAllBytes(path);
        if (data != null)
        {
            // Appends the named file's bytes unchanged, in the same layout SaveFile uses without a
            // password.
            WriteBlock(data);
        }
    }

    public void Dispose()
    {
        stream.Close();
    }

    private byte[] ReadAllBytes(string path)
    {
        FileStream file = null;
        byte[] data = null;
        try
        {
            file = File.OpenRead(path);
            data = new byte[file.Length];
            file.Read(data, 0, (int)file.Length);
        }
        finally
        {
            if (file != null)
            {
                file.Close();
            }
        }
        return data;
    }

    /// <summary>
    /// Compares only the first expected.Length bytes, so data must be at least that long.
    /// </summary>
    private bool CompareBytes(byte[] data, byte[] expected)
    {
        for (int i = 0; i < expected.Length; i++)
        {
            if (data[i] != expected[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Scans backwards from the end of the file for a marker and leaves the
    /// stream positioned at its start.
    /// </summary>
    private bool FindMarker(byte[] buffer, out bool alternate)
    {
        bool found = false;
        alternate = false;
        stream.Seek(0L, SeekOrigin.End);

        // Tries end offsets from 0 up to the file length minus the marker length, nearest the end
        // first, and stops at the first match of either marker.
        for (int offset = 0; offset < stream.Length - PrimaryMarker.Length; offset++)
        {
            stream.Seek(-offset, SeekOrigin.End);
            stream.Seek(-PrimaryMarker.Length, SeekOrigin.Current);
            stream.Read(buffer, 0, PrimaryMarker.Length);
            stream.Seek(-PrimaryMarker.Length, SeekOrigin.Current);

            if (!CompareBytes(buffer, PrimaryMarker))
            {
                if (CompareBytes(buffer, AlternateMarker))
                {
                    found = true;
                    alternate = true;
                    break;
                }
            }
            else
            {
                found = true;
                break;
            }
        }

        return found;
    }
}
