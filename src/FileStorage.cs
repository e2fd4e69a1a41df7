internal class FileStorage
{
    public static void AppendEncrypted(string path, string fileName, string text, string encryptionKey, string storeName)
    {
        byte[] data = chj.tkg(text);
        // An empty or missing key means the text is stored as plain bytes.
        bool hasKey = !StringChecker.pfo(encryptionKey);
        if (hasKey)
            data = DataTransformerB.tki(data, encryptionKey);

        FileEntry entry = bni.rwb(fileName, storeName, System.IO.FileMode.OpenOrCreate);
        System.IO.FileStream stream = chl.tkk(entry);
        try
        {
            // Appending only ever adds at the current end, so earlier encrypted chunks stay
            // untouched; each call's chunk is transformed on its own.
            StreamSeeker.tkm(stream, 0L, System.IO.SeekOrigin.End);
            StreamWriter2.siy(stream, data, 0, data.Length);
        }
        finally
        {
            if (stream != null)
                ResourceDisposer.pkc(stream);
        }
    }

    public static byte[] ReadDecrypted(string path, string encryptionKey, string storeName)
    {
        System.IO.FileInfo fileInfo = FileInfoFactory.rtx(path);
        byte[] data = null;
        bool exists = bmw.rvd(fileInfo, storeName);
        if (exists)
        {
            FileEntry entry = bnh.rvz(fileInfo, storeName, System.IO.FileMode.Open);
            System.IO.FileStream stream = chn.tko(entry);
            try
            {
                data = new byte[GetStreamLength.sue(stream)];
                // The length is read again here, so a file that changes size mid-read fails the
                // comparison; then the raw bytes are returned undecrypted.
                bool readAll = StreamReader2.sjq(stream, data, 0, (int)GetStreamLength.sue(stream)) == GetStreamLength.sue(stream);
                if (readAll)
                {
                    bool hasKey = !StringChecker.pfo(encryptionKey);
                    if (hasKey)
                        data = DataTransformer.tkq(data, encryptionKey);
                }
            }
            finally
            {
                if (stream != null)
                    ResourceDisposer.pkc(stream);
            }
        }
        // Null when the file does not exist.
        return data;
    }
}
