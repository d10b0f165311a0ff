/*
 * Computes SHA-256 digests of files and embeds a digest inside the file it covers, so the file can
 * be checked later. getFileHash256 only reads the file and returns its digest as hex text. The two
 * storeFileHash256 overloads pick a 32-byte slot, either at a given offset or right after the last
 * match of a UTF-8 marker near the end of the file. They fill that slot with zeros, hash the whole
 * file, then overwrite the slot with the digest. chackFileHash256 finds the same marker, copies
 * out the stored digest, zeroes the slot in memory and hashes again, so it succeeds only for files
 * stored by the marker overload with the same marker and left unchanged since.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UtilNET
{
    // Calcula, guarda y comprueba el hash SHA-256 de ficheros
    public class ClassHash256
    {
        /* https://docs.microsoft.com/en-us/dotnet/api/system.security.cryptography.sha256?view=net-6.0*/

        // https://docs.microsoft.com/en-us/dotnet/api/system.security.cryptography.hashalgorithm.computehash?redirectedfrom=MSDN&view=net-6.0#System_Security_Cryptography_HashAlgorithm_ComputeHash_System_IO_Stream_

        public static string getFileHash256(string fullFileName)
        {
            // The empty string is the result for a missing file, returned before any stream is
            // opened.
            string hash = string.Empty;

            using (SHA256 hsh = SHA256.Create())
            {
                // Create an FileInfo instance
                FileInfo fileInfo = new FileInfo(fullFileName);
                if (!fileInfo.Exists)
                {
                    return hash;
                }
                // Create a stream
                using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // Go back to begining of the stream
                        stream.Position = 0;
                        // Compute Hash, passing in the file stream      			
                        byte[] binHash = hsh.ComputeHash(stream);

                        // Each of the 32 digest bytes becomes two uppercase hex digits, so the 64
                        // characters fill the capacity exactly; for example, byte 0x0A appends
                        // "0A".
                        StringBuilder sb = new StringBuilder("", 64);
                        for (int i = 0; i < binHash.Length; i++)
                        {
                            sb.Append(String.Format("{0:X2}", binHash[i]));
                        }
                        hash = sb.ToString();
                    }
                    catch (IOException e)
                    {
                        // On a read failure the returned string holds error text instead of a
                        // digest. Callers can tell the two apart because a digest is always
                        // exactly 64 hex characters.
                        hash = "I/O Exception: " + e.Message;
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        hash = "Access Exception: " + e.Message;
                    }
                    stream.Close();
                }
            }
            return hash;
        }

        /// <summary>
        /// Writes the digest at a fixed byte offset. The slot is zero-filled before hashing, so the
        /// stored value is the SHA-256 of the file with 32 zero bytes at position. Returns false
        /// for a missing file, a non-writable stream, a failed seek or any exception, and true only
        /// after both writes.
        /// </summary>
        public static bool storeFileHash256(string fullFileName, long position)
        {
            // new leaves all 32 bytes zero, and this zero block occupies the slot while the file
            // is hashed.
            byte[] bytes = new byte[32];
            bytes.Initialize();
            using (SHA256 hsh = SHA256.Create())
            {
                // Create an FileInfo instance
                FileInfo fileInfo = new FileInfo(fullFileName);
                if (!fileInfo.Exists)
                {
                    return false;
                }
                // Create a stream
                using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite))
                {
                    try
                    {
                        if (!stream.CanWrite)
                            return false;

                        // Reading Position back confirms the seek took effect before anything is
                        // written.
                        stream.Position = position;
                        if (stream.Position != position)
                            return false;
                        // Zeroing the slot first makes the digest independent of what the slot
                        // held before, so storing again over an old digest yields the same value.
                        stream.Write(bytes, 0, 32);

                        // Go back to begining of the stream
                        stream.Position = 0;
                        // Compute Hash, passing in the file stream      			
                        bytes = hsh.ComputeHash(stream);

                        // ComputeHash reads to the end of the stream, so the position must return
                        // to the slot before the digest is written over the zeros.
                        stream.Position = position;
                        if (stream.Position != position)
                            return false;
                        stream.Write(bytes, 0, 32);
                    }
                    catch (IOException e)
                    {
                        string hash = "I/O Exception: " + e.Message;
                        return false;
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        string hash = "Access Exception: " + e.Message;
                        return false;
                    }
                    catch (Exception e)
                    {
                        string hash = "Exception: " + e.Message;
                        return false;
                    }
                    stream.Close();
                }
            }
            return true;
        }

        // https://docs.microsoft.com/en-us/dotnet/api/system.security.cryptography.hashalgorithm.hashsize?view=net-6.0#System_Security_Cryptography_HashAlgorithm_HashSize
        // https://docs.microsoft.com/es-es/dotnet/api/system.security.cryptography.sha256?view=net-6.0#fields

        public static bool storeFileHash256(string fullFileName, string findString)
        {
            // Marker overload. The slot starts right after the last match of findString's UTF-8
            // bytes that still leaves at least 40 bytes after the marker. The
            // zero-then-hash-then-overwrite order is the same as in the offset overload.
            byte[] bytes = new byte[32];
            bytes.Initialize();
            byte[] findBytes;
            findBytes = System.Text.Encoding.UTF8.GetBytes(findString);
            long pos = 0;
            using (SHA256 hsh = SHA256.Create())
            {
                // Create an FileInfo instance
                FileInfo fileInfo = new FileInfo(fullFileName);
                if (!fileInfo.Exists)
                {
                    return false;
                }
                // Create a stream
                using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite))
                {
                    try
                    {
                        if (!stream.CanWrite || !stream.CanRead)
                        {
                            stream.Close();
                            return false;
                        }
                        bool find_Hash = false;
                        // The whole file is loaded into memory for the backward marker search.
                        int max_len = (int)stream.Length;
                        byte[] all_bytes = new byte[stream.Length];
                        stream.Read(all_bytes, 0, max_len);
                        // Scanning starts at length minus marker length minus 40 and moves toward
                        // 0. Example: a 1000-byte file and a 5-byte marker start at 955; a match
                        // at 900 puts the slot at 905 to 936. A file shorter than the marker plus
                        // 40 bytes gives a negative start, the loop never runs, and the method
                        // returns false.
                        pos = max_len - findBytes.Length - 40;
                        for (; pos >= 0; pos--)
                        {
                            int i = 0;
                            // The inner compare stops at the first differing byte. Only a full
                            // match leaves i equal to the marker length.
                            for (i = 0; i < findBytes.Length; i++)
                            {
                                if (findBytes[i] != all_bytes[pos + i])
                                {
                                    break;
                                }
                            }
                            if (i == findBytes.Length)
                            {
                                find_Hash = true;
                                break;
                            }
                        }
                        if (find_Hash)
                        {
                            // pos moves past the marker, so the digest sits right after it and the
                            // marker itself stays intact for later searches.
                            pos += findBytes.Length;
                        }
                        else
                        {
                            stream.Close();
                            return false;
                        }
                        stream.Position = pos;
                        if (stream.Position != pos)
                        {
                            stream.Close();
                            return false;
                        }
                        // Same zeroing as the offset overload; chackFileHash256 reproduces this
                        // zero slot before comparing.
                        stream.Write(bytes, 0, 32);

                        // Go back to begining of the stream
                        stream.Position = 0;
                        // Compute Hash, passing in the file stream      			
                        bytes = hsh.ComputeHash(stream);

                        // Re-seek after hashing, because ComputeHash left the position at end of
                        // file.
                        stream.Position = pos;
                        if (stream.Position != pos)
                        {
                            stream.Close();
                            return false;
                        }
                        stream.Write(bytes, 0, 32);
                    }
                    catch (IOException e)
                    {
                        stream.Close();
                        string hash = "I/O Exception: " + e.Message;
                        return false;
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        stream.Close();
                        string hash = "Access Exception: " + e.Message;
                        return false;
                    }
                    catch (Exception e)
                    {
                        stream.Close();
                        string hash = "Exception: " + e.Message;
                        return false;
                    }
                    stream.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Verifies a digest stored by the marker overload of storeFileHash256 with the same
        /// findString. Returns true only when the marker is found and the SHA-256 of the file, with
        /// the 32 bytes after the marker taken as zeros, equals the bytes stored there. A missing
        /// file, no marker or any exception leaves false.
        /// </summary>
        public static bool chackFileHash256(string fullFileName, string findString)
        {
            bool hashok = false;

            byte[] origHash256 = new byte[32];
            byte[] cmpHash256 = new byte[32];
            byte[] findBytes = System.Text.Encoding.UTF8.GetBytes(findString);
            long pos;

            using (SHA256 hsh = SHA256.Create())
            {
                // Create an FileInfo instance
                FileInfo fileInfo = new FileInfo(fullFileName);
                if (!fileInfo.Exists)
                {
                    return hashok;
                }
                // Create a stream
                using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        if (!stream.CanRead)
                        {
                            stream.Close();
                            return hashok;
                        }
                        bool find_Hash = false;
                        int max_len = (int)stream.Length;
                        byte[] all_bytes = new byte[stream.Length];
                        stream.Read(all_bytes, 0, max_len);
                        // Same start offset and backward search as the storing method, so both
                        // land on the same marker occurrence while the file is unchanged.
                        pos = max_len - findBytes.Length - 40;
                        for (; pos >= 0; pos--)
                        {
                            int i = 0;
                            for (i = 0; i < findBytes.Length; i++)
                            {
                                if (findBytes[i] != all_bytes[pos + i])
                                {
                                    break;
                                }
                            }
                            if (i == findBytes.Length)
                            {
                                find_Hash = true;
                                break;
                            }
                        }
                        if (find_Hash)
                        {
                            pos += findBytes.Length;
                        }
                        else
                        {
                            stream.Close();
                            return hashok;
                        }
                        // Copies the stored digest out and zeroes those bytes in the buffer,
                        // reproducing the content exactly as it was hashed during storing.
                        for(int i=0; i < origHash256.Length; i++)
                        {
                            origHash256[i] = all_bytes[pos + i];
                            all_bytes[pos + i] = 0;
                        }
                        // Hashing the in-memory buffer avoids a second read of the file. The
                        // digests are then compared byte by byte.
                        cmpHash256 = hsh.ComputeHash(all_bytes);
                        if (origHash256.Length == cmpHash256.Length)
                        {
                            int i = 0;
                            for (i = 0; i < origHash256.Length; i++)
                            {
                                if (origHash256[i] != cmpHash256[i])
                                {
                                    break;
                                }
                            }
                            // i reaches 32 only when every byte matched.
                            if (i == origHash256.Length)
                            {
                                hashok = true;
                            }
                        }
                    }
                    catch (IOException e)
                    {
                        // Exceptions are absorbed here, and hashok stays false.
                        string hash = "I/O Exception: " + e.Message;
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        string hash = "Access Exception: " + e.Message;
                    }
                    catch (Exception e)
                    {
                        string hash = "Exception: " + e.Message;
                    }
                    stream.Close();
                }
            }
            return hashok;
        }
    }
}
