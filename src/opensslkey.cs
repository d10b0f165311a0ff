using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UtilNET
{
    /// <summary>
    /// Turns a PEM RSA key into the XML key string of RSACryptoServiceProvider.FromXmlString.
    /// Private keys: PKCS#1 "RSA PRIVATE KEY" and PKCS#8 "PRIVATE KEY" (unencrypted); public keys:
    /// "PUBLIC KEY" (SubjectPublicKeyInfo) and PKCS#1 "RSA PUBLIC KEY".
    /// </summary>
    public static class opensslkey
    {
        /// <summary>
        /// Returns "" when the text holds no RSA key it can read.
        /// </summary>
        public static string DecodePEMKey(string pem)
        {
            try
            {
                string b64 = string.Concat(pem.Split('\n').Select(l => l.Trim()).Where(l => !l.StartsWith("-----") && !l.Contains(":")));
                return ClaveXML(Convert.FromBase64String(b64));
            }
            catch
            {
                return "";
            }
        }

        // Reads the DER key: the RSA key itself, or the key nested in the OCTET STRING of PKCS#8
        // or the BIT STRING (after its unused-bits byte) of SubjectPublicKeyInfo.
        private static string ClaveXML(byte[] der)
        {
            List<KeyValuePair<byte, byte[]>> e = Leer(Leer(der)[0].Value);
            if (e.All(x => x.Key == 0x02))
            {
                if (e.Count == 2) return XML(e, new[] { "Modulus", "Exponent" }, 0, 1);
                if (e.Count >= 9) return XML(e, new[] { "Modulus", "Exponent", "P", "Q", "DP", "DQ", "InverseQ", "D" }, 1, 2, 4, 5, 6, 7, 8, 3);
            }
            foreach (var x in e)
            {
                if (x.Key == 0x04) return ClaveXML(x.Value);
                if (x.Key == 0x03) return ClaveXML(x.Value.Skip(1).ToArray());
            }
            return "";
        }

        // CryptoAPI wants D as long as the modulus and the CRT values half as long, so the DER
        // integers lose their sign byte and get leading zeros back.
        private static string XML(List<KeyValuePair<byte, byte[]>> e, string[] nombres, params int[] idx)
        {
            int lenN = SinCeros(e[idx[0]].Value).Length;
            StringBuilder sb = new StringBuilder("<RSAKeyValue>");
            for (int i = 0; i < nombres.Length; i++)
            {
                byte[] v = SinCeros(e[idx[i]].Value);
                int len = nombres[i] == "D" ? lenN : (i >= 2 ? (lenN + 1) / 2 : v.Length);
                if (v.Length < len) v = new byte[len - v.Length].Concat(v).ToArray();
                sb.Append("<" + nombres[i] + ">" + Convert.ToBase64String(v) + "</" + nombres[i] + ">");
            }
            return sb.Append("</RSAKeyValue>").ToString();
        }

        private static byte[] SinCeros(byte[] v)
        {
            int i = 0;
            while (i < v.Length - 1 && v[i] == 0) i++;
            return v.Skip(i).ToArray();
        }

        // Splits DER content into its (tag, value) elements.
        private static List<KeyValuePair<byte, byte[]>> Leer(byte[] b)
        {
            var res = new List<KeyValuePair<byte, byte[]>>();
            int i = 0;
            while (i < b.Length)
            {
                byte tag = b[i++];
                int len = b[i++];
                if (len > 0x80)
                {
                    int n = len & 0x7F;
                    len = 0;
                    while (n-- > 0) len = (len << 8) | b[i++];
                }
                byte[] v = new byte[len];
                Array.Copy(b, i, v, 0, len);
                res.Add(new KeyValuePair<byte, byte[]>(tag, v));
                i += len;
            }
            return res;
        }
    }
}
