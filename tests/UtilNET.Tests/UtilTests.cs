/*
 * Tests Util's lenient conversions and number helpers, the bar-separated list format, and
 * ConfigBase/Cfg settings, including a ciphered value and a write that fails. They also test the
 * SHA-256 stamp that ManagedClass writes into a text file and checks. The tests change shared
 * static state (thread culture, ConfigBase.FileName, MostrarErrores) and do not restore it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    public class UtilTests
    {
        [Fact]
        public void ConversionesTolerantes()
        {
            // Failed parses give 0 instead of throwing, whether the input is an empty string, text
            // or a boxed string.
            Assert.Equal(0, Util.ToInt32(""));
            Assert.Equal(0, Util.ToInt32("abc"));
            Assert.Equal(42, Util.ToInt32("42"));
            Assert.Equal(0, Util.ToInt32((object)"x"));
            // Among these inputs only "-1" reads as true; "2" is false.
            Assert.True(Util.ToBoolean("-1"));
            Assert.False(Util.ToBoolean("2"));
            Assert.Equal(DateTime.MinValue, Util.ToDateTime("no es fecha", DateTime.MinValue));
            Assert.Equal(2.5, Util.ToDouble("2.5", CultureInfo.InvariantCulture));
            Assert.Equal(25.25, Util.REDONDEAR(2.5 * 10.1, 2));
            // A zero second argument gives 0, and APLI_PORCENTAJE(200, 25) gives 25% of 200, which
            // is 50.
            Assert.Equal(0, Util.PARCIAL(5, 0));
            Assert.Equal(50, Util.APLI_PORCENTAJE(200, 25));
            Assert.Equal("ABCDE", Util.SetLengthString("ABCDEFG", 5));
            // MakeLong puts its second argument in the high 16 bits, which HiWord reads back. With
            // -1 as the low word the result is 0x0054FFFF: 84 is 0x54 in the high word and the low
            // word is 0xFFFF, so the sign does not spill upward.
            Assert.Equal(84, Util.HiWord(Util.MakeLong(7, 84)));
            Assert.Equal(0x0054FFFF, Util.MakeLong(-1, 84));
        }

        [Fact]
        public void ListasSeparadasPorBarra()
        {
            // es-ES writes decimals with a comma, yet the list uses "."; the list format does not
            // follow the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            List<double> v = new List<double> { 1.5, -2, 1000.25 };
            string s = Util.SetListValBase(v);
            Assert.Equal("1.5|-2|1000.25", s);
            Assert.Equal(v, Util.GetListValBase(s));
            // A trailing bar gives a trailing empty item, but an empty string gives an empty list,
            // not one empty item.
            Assert.Equal(new List<string> { "A", "B", "" }, Util.GetListStrBase("A|B|"));
            Assert.Empty(Util.GetListStrBase(""));
            // The index starts at 0, so 2 gives "C". An index past the end gives "" for strings
            // and 0 for numbers.
            Assert.Equal("C", Util.GetValList(Util.GetListStrBase("A|B|C"), 2));
            Assert.Equal("", Util.GetValList(Util.GetListStrBase("A"), 3));
            Assert.Equal(0, Util.GetValList(v, 5));
            Assert.Equal(new List<int> { 3, 4 }, Util.GetListValIntBase(Util.SetListValIntBase(new List<int> { 3, 4 })));
            Assert.Equal(123.4, Util.GetNumBase("123.4"));
        }

        [Fact]
        public void ArchivoDeConfiguracionConValorCifrado()
        {
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            ConfigBase.FileName = f;
            ConfigBase.Read();
            Cfg.SetValue("Outlook", "Titulo", "GEST: obra");
            Cfg.SetValue("Outlook", "Hora", new TimeSpan(9, 30, 0));
            Cfg.SetValue("Outlook", "AvisoMinutos", 15);
            Cfg.SetValue("Outlook", "Aviso", true);
            // The fourth argument is the key for a ciphered value. Reading with the same key gives
            // "secreto", a different key gives the default, and the file never holds the plain
            // text.
            Cfg.SetValue("CENTRO", "Clave", "secreto", "pwd1");
            // Reading another file shows that values belong to the file that was read: the new
            // file has no Titulo, so it reads as "".
            ConfigBase.FileName = f + ".otro";
            ConfigBase.Read();
            Assert.Equal("", Cfg.GetValue("Outlook", "Titulo"));
            ConfigBase.FileName = f;
            ConfigBase.Read();
            Assert.Equal("GEST: obra", Cfg.GetValue("Outlook", "Titulo", ""));
            Assert.Equal(new TimeSpan(9, 30, 0), Cfg.GetValue("Outlook", "Hora", TimeSpan.Zero));
            Assert.Equal(15, Cfg.GetValue("Outlook", "AvisoMinutos", 0));
            Assert.True(Cfg.GetValue("Outlook", "Aviso", false));
            Assert.Equal("secreto", Cfg.GetValue("CENTRO", "Clave", "", "pwd1"));
            Assert.Equal("defecto", Cfg.GetValue("CENTRO", "Clave", "defecto", "otra"));
            Assert.DoesNotContain("secreto", File.ReadAllText(f));

            // A setting that can't be written is reported (a folder has taken the file's place).
            Util.Sesion.MostrarErrores = false;
            // With a folder in the file's place the write fails. A trace listener on a
            // StringWriter catches the report, which must name the path, and it is removed at once
            // so it catches no other output.
            File.Delete(f);
            Directory.CreateDirectory(f);
            var log = new StringWriter();
            var l = new System.Diagnostics.TextWriterTraceListener(log);
            System.Diagnostics.Trace.Listeners.Add(l);
            Cfg.SetValue("Outlook", "Titulo", "otra");
            System.Diagnostics.Trace.Listeners.Remove(l);
            Directory.Delete(f);
            Assert.Contains(f, log.ToString());
        }

        [Fact]
        public void SelloSHA256EnArchivo()
        {
            string f = Path.GetTempFileName();
            // The marker "HASH:" is followed by 32 spaces on its own line.
            File.WriteAllText(f, "Presupuesto de obra\r\nHASH:" + new string(' ', 32) + "\r\nfin del archivo con relleno suficiente para el sello");
            IManagedInterface m = new ManagedClass();
            Assert.True(m.StoreFileHash256(f, "HASH:"));
            Assert.True(m.ChackFileHash256(f, "HASH:"));
            Assert.Equal(64, m.GetFileHash256(f).Length);
            byte[] b = File.ReadAllBytes(f);
            // Flipping the low bit of byte 2 turns the "e" of "Presupuesto" (0x65) into "d"
            // (0x64), so the stored stamp must no longer match.
            b[2] ^= 1;
            File.WriteAllBytes(f, b);
            Assert.False(m.ChackFileHash256(f, "HASH:"));
            // When the marker is absent from the file, no stamp is stored and the call returns
            // false.
            Assert.False(m.StoreFileHash256(f, "NOESTA:"));
            // The marker also in the text before: the stamp goes where the check looks for it, after the last one.
            File.WriteAllText(f, "Referencia HASH: del sello, que va al final tras estas líneas\r\nHASH:" + new string(' ', 32) + "\r\nfin del archivo con relleno suficiente para el sello");
            Assert.True(m.StoreFileHash256(f, "HASH:"));
            Assert.True(m.ChackFileHash256(f, "HASH:"));
        }
    }
}
