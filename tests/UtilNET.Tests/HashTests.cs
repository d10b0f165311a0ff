using System;
using System.Linq;
using System.Security.Cryptography;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    public class HashTests
    {
        static byte[] Der(byte tag, params byte[][] partes)
        {
            byte[] c = partes.SelectMany(x => x).ToArray();
            byte[] l = BitConverter.GetBytes(c.Length).Reverse().SkipWhile(b => b == 0).ToArray();
            return new[] { tag }.Concat(c.Length < 128 ? new[] { (byte)c.Length } : new[] { (byte)(0x80 | l.Length) }.Concat(l)).Concat(c).ToArray();
        }

        static byte[] Int(byte[] v)
        {
            v = v.SkipWhile(b => b == 0).DefaultIfEmpty((byte)0).ToArray();
            return Der(2, v[0] >= 0x80 ? new byte[] { 0 }.Concat(v).ToArray() : v);
        }

        static string Pem(string tipo, byte[] der) =>
            "-----BEGIN " + tipo + "-----\r\n" + Convert.ToBase64String(der, Base64FormattingOptions.InsertLineBreaks) + "\r\n-----END " + tipo + "-----\r\n";

        // PKCS#1 private with SubjectPublicKeyInfo public, and PKCS#8 private with PKCS#1 public.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FirmaConClavesPEM(bool pkcs8)
        {
            RSAParameters k = new RSACryptoServiceProvider(1024).ExportParameters(true);
            byte[] priv = Der(0x30, Int(new byte[] { 0 }), Int(k.Modulus), Int(k.Exponent), Int(k.D), Int(k.P), Int(k.Q), Int(k.DP), Int(k.DQ), Int(k.InverseQ));
            byte[] pub = Der(0x30, Int(k.Modulus), Int(k.Exponent));
            byte[] alg = Der(0x30, new byte[] { 6, 9, 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x0d, 1, 1, 1 }, new byte[] { 5, 0 });
            string privada = pkcs8 ? Pem("PRIVATE KEY", Der(0x30, Int(new byte[] { 0 }), alg, Der(4, priv))) : Pem("RSA PRIVATE KEY", priv);
            string publica = pkcs8 ? Pem("RSA PUBLIC KEY", pub) : Pem("PUBLIC KEY", Der(0x30, alg, Der(3, new byte[] { 0 }, pub)));

            IManagedInterface h = new ManagedClass();
            string firma = "";
            Assert.Equal(1, h.FirmarTexto("Presupuesto 2024: 1.250,00 €", ref firma, privada));
            Assert.Equal(1, h.VerificarFirma("Presupuesto 2024: 1.250,00 €", firma, publica));
            Assert.Equal(0, h.VerificarFirma("Presupuesto 2024: 1.250,01 €", firma, publica));
            Assert.Equal(0, h.FirmarTexto("x", ref firma, "-----BEGIN RSA PRIVATE KEY-----\nno es una clave\n-----END RSA PRIVATE KEY-----"));
        }
    }
}
