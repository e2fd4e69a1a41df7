internal class FileStorage
{
    public static void AppendEncrypted(string path, string fileName, string text, string encryptionKey, string storeName)
    {
        byte[] data = FileStoreUtf8Encoder.GetBytes(text);
        // An empty or missing key means the text is stored as plain bytes.
        bool hasKey = !StringChecker.IsNullOrEmpty(encryptionKey);
        if (hasKey)
        {
            // Encrypted chunks can't be decrypted once joined, so the stored text is read back and
            // encrypted again together with the new text, in place of the old file content.
            byte[] stored = ReadDecrypted(fileName, encryptionKey, storeName);
            if (stored != null)
                data = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(stored, data));
            data = DataTransformerB.Transform(data, encryptionKey);
        }

        FileEntry entry = FileEntryByNameFactory.Create(fileName, storeName, System.IO.FileMode.OpenOrCreate);
        System.IO.FileStream stream = FileEntryWriteOpener.OpenWrite(entry);
        try
        {
            // Plain text is added at the current end; encrypted text, which is never shorter than
            // what it replaces, is written from the start.
            StreamSeeker.Seek(stream, 0L, hasKey ? System.IO.SeekOrigin.Begin : System.IO.SeekOrigin.End);
            StreamWriter2.Write(stream, data, 0, data.Length);
        }
        finally
        {
            if (stream != null)
                ResourceDisposer.Dispose(stream);
        }
    }

    public static byte[] ReadDecrypted(string path, string encryptionKey, string storeName)
    {
        System.IO.FileInfo fileInfo = FileInfoFactory.Create(path);
        byte[] data = null;
        bool exists = StoreFileExistenceChecker.Exists(fileInfo, storeName);
        if (exists)
        {
            FileEntry entry = FileEntryByInfoFactory.Create(fileInfo, storeName, System.IO.FileMode.Open);
            System.IO.FileStream stream = FileEntryReadOpener.OpenRead(entry);
            try
            {
                data = new byte[GetStreamLength.GetLength(stream)];
                // The length is read again here, so a file that changes size mid-read fails the
                // comparison; then the raw bytes are returned undecrypted.
                bool readAll = StreamReader2.Read(stream, data, 0, (int)GetStreamLength.GetLength(stream)) == GetStreamLength.GetLength(stream);
                if (readAll)
                {
                    bool hasKey = !StringChecker.IsNullOrEmpty(encryptionKey);
                    if (hasKey)
                        data = DataTransformer.Transform(data, encryptionKey);
                }
            }
            finally
            {
                if (stream != null)
                    ResourceDisposer.Dispose(stream);
            }
        }
        // Null when the file does not exist.
        return data;
    }
}
