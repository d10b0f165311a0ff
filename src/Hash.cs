/*
 * Wraps RSA operations from RSACryptoServiceProvider behind entry points that return 1 on success
 * and 0 on failure. One entry point encrypts text with a key pair kept as an XML file. Two others
 * sign text, or check a signature, using PEM key text. Each entry point turns its key input into
 * the XML form that FromXmlString loads, then runs the operation. Errors are caught and passed to
 * MessageError, so callers get a status code rather than an exception.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security;

#pragma warning disable IDE1006

namespace UtilNET
{
    public class Hash
    {
        /// <summary>
        /// Returns the Base64 ciphertext through resultado. The key file is created on first use,
        /// so later calls with the same path reuse that key pair.
        /// </summary>
        public int CifrarTexto(string texto, ref string resultado, string ficClaveXML)
        {
            int termino = 0;
            resultado = "";
            try
            {
                string xmlkeys = "";
                if (!File.Exists(ficClaveXML))
                {
                    // crearXMLclaves swallows its own errors, so a failed creation is not reported
                    // here. Execution continues with whatever clavesXML can read from the path.
                    crearXMLclaves(ficClaveXML);
                }
                xmlkeys = clavesXML(ficClaveXML);

                byte[] textoCifrado = cifrar(texto, xmlkeys);
                // Base64 turns the binary ciphertext into text that fits the string out-parameter.
                resultado = Convert.ToBase64String(textoCifrado);
                // The success flag is set only after every step has completed without throwing.
                termino = 1;
            }
            catch(Exception e)
            {
                MessageError(e.Message, true);
            }
            return termino;
        }

        /// <summary>
        /// Returns the Base64 signature through resultado. The result is 0 if the PEM text decodes
        /// to nothing, or if Sign returns an empty string after reporting its own error.
        /// </summary>
        public int FirmarTexto(string texto, ref string resultado, string ChavePrivada)
        {
            int termino = 0;
            resultado = "";
            try
            {
                string xmlkeys = GetXMLclaves_StrPEM(ChavePrivada);
                // GetXMLclaves_StrPEM signals failure only by returning an empty string, never by
                // throwing.
                if (xmlkeys.Length == 0)
                {
                    return 0;
                }
                resultado = Sign(texto, xmlkeys);
                if (resultado.Length > 0)
                {
                    termino = 1;
                }
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return termino;
        }

        /// <summary>
        /// Returns 1 only when Verify confirms the signature. A signature that is not valid Base64
        /// makes Verify show a message and return false.
        /// </summary>
        public int VerificarFirma(string TextoOriginal, string TextoFirmado, string ChavePublica)
        {
            int termino = 0;
            try
            {
                string xmlkeys = GetXMLclaves_StrPEM(ChavePublica);
                if (xmlkeys.Length == 0)
                {
                    return 0;
                }
                if (Verify(TextoOriginal, TextoFirmado, xmlkeys))
                {
                    termino = 1;
                }
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return termino;
        }

        private static string GetXMLclaves_PEM(string ficPEM)
        {
            string res = "";
            try
            {
                if (!File.Exists(ficPEM))
                {
                    return res;
                }

                StreamReader myFile =
                  File.OpenText(ficPEM);
                string key = myFile.ReadToEnd().Trim();
                myFile.Close();

                res = opensslkey.DecodePEMKey(key);
            }
            catch
            { }

            return res;
        }


        private static string GetXMLclaves_StrPEM(string StrPEM)
        {
            string res = "";
            try
            {
                // A null argument throws here; the empty catch turns that into an empty result.
                if (StrPEM.Length == 0)
                {
                    return res;
                }

                res = opensslkey.DecodePEMKey(StrPEM);
            }
            catch
            { }

            return res;
        }

        //Genera las Claves Publica y Privada en Fichero XML
        private static void crearXMLclaves(string ficPruebas)
        {
            try
            {
                // A new provider generates a fresh key pair. ToXmlString(true) includes the
                // private parameters, so the file holds both halves.
                RSACryptoServiceProvider myKeys = new RSACryptoServiceProvider();
                string myPrivateAndPublicKeyInXmlFormat = myKeys.ToXmlString(true);

                string dir = System.IO.Path.GetDirectoryName(ficPruebas);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The false argument overwrites any existing file instead of appending to it.
                using (StreamWriter writerFile = new StreamWriter(ficPruebas, false, Encoding.UTF8))
                {
                    writerFile.WriteLine(myPrivateAndPublicKeyInXmlFormat);
                    writerFile.Close();
                }
            }
            catch
            {
            }
        }

        //lee Fichero XML
        private static string clavesXML(string fichero)
        {
            // Any read failure leaves this empty string as the result.
            string res = "";
            try
            {
                using (StreamReader readF = new StreamReader(fichero, Encoding.UTF8))
                {
                    res = readF.ReadToEnd();
                    readF.Close();
                }
            }
            catch
            {
            }
            return res;
        }

        //Cifra texto con la clave pública
        private static byte[] cifrar(string texto, string xmlKeys)
        {
            RSACryptoServiceProvider myRSA = new RSACryptoServiceProvider();
            myRSA.FromXmlString(xmlKeys);

            // Passing false selects PKCS#1 v1.5 padding, which limits the input size. With a
            // 1024-bit key, at most 128 − 11 = 117 bytes fit in one call. Longer text throws, and
            // CifrarTexto then returns 0.
            var valueEncypted = myRSA.Encrypt(Encoding.Default.GetBytes(texto), false);

            Convert.ToBase64String(valueEncypted);
            return valueEncypted;
        }

        private static byte[] Firmar(string stringToHash, string xmlKeys)
        {
            RSACryptoServiceProvider myRSA = new RSACryptoServiceProvider();
            myRSA.FromXmlString(xmlKeys);

            byte[] originalStringAsByteArray = Encoding.GetEncoding("Windows-1252").GetBytes(stringToHash);
            byte[] hashValue = myRSA.SignData(originalStringAsByteArray, "SHA1");

            Convert.ToBase64String(hashValue);
            return hashValue;
        }

        /// <summary>
        /// Encodes the text as UTF-8, signs it with SHA1, and returns the signature in Base64.
        /// Verify uses the same encoding and hash name, so a signature made here can be checked
        /// there. On error the method returns an empty string.
        /// </summary>
        public string Sign(string data, string privateAndPublicKey)
        {
            try
            {
                byte[] dataInBytes = Encoding.UTF8.GetBytes(data);
                return Convert.ToBase64String(CreateProviderFromKey(privateAndPublicKey).SignData(dataInBytes, "SHA1"));
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return "";
        }


        /// <summary>
        /// A signature that fails to decode or match gives false, and the error message is shown.
        /// </summary>
        public bool Verify(string data, string signature, string publicKey)
        {
            try
            {
                byte[] dataInBytes = Encoding.UTF8.GetBytes(data);
                byte[] signatureInBytes = Convert.FromBase64String(signature);
                return CreateProviderFromKey(publicKey).VerifyData(dataInBytes, "SHA1", signatureInBytes);
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return false;
        }


        /// <summary>
        /// Public-only XML is enough for VerifyData, but SignData needs the private parameters to
        /// be present.
        /// </summary>
        private static RSACryptoServiceProvider CreateProviderFromKey(string key)
        {
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.FromXmlString(key);
            return provider;
        }

        private static string descifrar(byte[] datosEnc, string xmlKeys)
        {
            RSACryptoServiceProvider myRSA = new RSACryptoServiceProvider();
            myRSA.FromXmlString(xmlKeys);
            var valueDecrypted = myRSA.Decrypt(datosEnc, false);
            return Encoding.Default.GetString(valueDecrypted);
        }


        /// <summary>
        /// When Mostrar is false, the message is dropped silently.
        /// </summary>
        public void MessageError(string Message, bool Mostrar)
        {
            if (Mostrar)
            {
                System.Windows.Forms.MessageBox.Show(Message);
            }
        }

    }
}
