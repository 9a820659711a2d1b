/*
 * Checks three rules through their smallest entry points: byte escaping on the serial link, flash
 * header parsing, and the version comparison that tells whether an instrument is current. Two
 * assemblies declare a header type with the same full name, so headers are reached by reflection.
 * Convert003 invokes the serial loader's explicit conversion and rethrows its own exception, and
 * Field reads public fields by name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using ElveZa;
using NUnit.Framework;

namespace Tests.Firmware
{
    /// <summary>The serial escaping of 003, the flash header parse of 003 and 095 and the version rule of 004.</summary>
    [TestFixture]
    public class FirmwareRuleTests
    {
        private readonly AllianceLoader loader = new AllianceLoader();

        [Test]
        public void SerialEncodeEscapesNulRunsAndEscapesAndEndsWithNul()
        {
            // Three zero bytes become ESC and the count 3, a literal ESC becomes ESC FF, and a
            // zero byte closes the output.
            Assert.AreEqual(new byte[] { 0x41, 0x1B, 0x03, 0x1B, 0xFF, 0x00 }, loader.SerialEncode(new byte[] { 0x41, 0, 0, 0, 0x1B }));
            // 300 zeros come out as runs of 254 and 46, so a count stops at 254 and 255 stays free
            // for an escaped ESC.
            Assert.AreEqual(new byte[] { 0x1B, 254, 0x1B, 46, 0x00 }, loader.SerialEncode(new byte[300]));
        }

        [Test]
        public void SerialDecodeRestoresTheDataAndKeepsTheClosingNul()
        {
            byte[] data = { 6, 0, 6, 0, 0x1B, 0x1B, 0, 0, 0x0C, 0 };
            byte[] decoded = loader.SerialDecode(loader.SerialEncode(data));
            Assert.AreEqual(data.Concat(new byte[] { 0 }).ToArray(), decoded);
            // A trailing ESC without its count is dropped.
            Assert.AreEqual(new byte[] { 0x41 }, loader.SerialDecode(new byte[] { 0x41, 0x1B }));
        }

        /// <summary>003's FlashHeader (a struct with explicit conversions) and 095's (a class with Load) share their full name, so both are reached by reflection.</summary>
        private static Type Header(Type loaderType)
        {
            // Passing true makes a missing type throw TypeLoadException instead of returning null.
            return loaderType.Assembly.GetType("Talrelor.FlashHeader", true);
        }

        private static object Convert003(object value, Type to)
        {
            Type header = Header(typeof(AllianceLoader));
            // Matches the target return type and the value's runtime type; First throws
            // InvalidOperationException when no such conversion exists.
            MethodInfo op = header.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .First(m => m.Name == "op_Explicit" && m.ReturnType == to && m.GetParameters()[0].ParameterType == value.GetType());
            // Unwrapping lets callers assert on the conversion's own exception type.
            try { return op.Invoke(null, new[] { value }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private static object Field(object header, string name)
        {
            // Public fields only; a missing name returns null and the call throws.
            return header.GetType().GetField(name).GetValue(header);
        }

        [Test]
        public void FixedHeaderParsesItsStringSlotsAndNumbers()
        {
            // Full layout: check field at 0, product name at 8, version at 92, serial at 176,
            // product id at 260, application flag at 280.
            byte[] raw = new byte[284];
            BitConverter.GetBytes(0xDEADBEEF).CopyTo(raw, 0);
            Encoding.ASCII.GetBytes("PUMP").CopyTo(raw, 8);
            Encoding.ASCII.GetBytes("3.01").CopyTo(raw, 92);
            Encoding.ASCII.GetBytes("B123").CopyTo(raw, 176);
            BitConverter.GetBytes(0x4200u).CopyTo(raw, 260);
            raw[280] = 1;

            Type fixedHeader = Header(typeof(AllianceLoader));
            object h = Convert003(raw, fixedHeader);
            Assert.AreEqual(0xDEADBEEF, Field(h, "IMGcheckField"));
            Assert.AreEqual("PUMP", Field(h, "ProdName"));
            Assert.AreEqual("3.01", Field(h, "Version"));
            Assert.AreEqual("B123", Field(h, "SerialNumber"));
            Assert.AreEqual(0x4200u, Field(h, "productID"));
            Assert.AreEqual(true, Field(h, "ItisApplication"));

            // 003 sends it on in the compact layout, which both versions read back alike.
            byte[] compact = (byte[])Convert003(h, typeof(byte[]));
            Assert.AreEqual(38 + 5 + 5 + 5, compact.Length);
            object again = Convert003(compact, fixedHeader);
            Assert.AreEqual(0x4200u, Field(again, "productID"));
            Assert.AreEqual(true, Field(again, "ItisApplication"));
            // 095's header is made with its parameterless constructor and filled by Load, yet must
            // read the same fields from the compact bytes.
            object other = Activator.CreateInstance(Header(typeof(ElleRel)));
            other.GetType().GetMethod("Load", new[] { typeof(byte[]) }).Invoke(other, new object[] { compact });
            Assert.AreEqual("3.01", Field(other, "Version"));
            Assert.AreEqual("B123", Field(other, "SerialNumber"));
            Assert.AreEqual(true, Field(other, "ItisApplication"));
        }

        [Test]
        public void VersionRuleReadsATwoDigitMajorVersionWhole()
        {
            // Read as text, 9.50 would sort above 10.50; the checksums differ in both cases, so
            // only the versions decide.
            InstrumentList.InstrumentInformation newer = new InstrumentList.InstrumentInformation { imageversion = "10.50", fileversion = "9.50", imagechecksum = "1A2B", filechecksum = "3C4D" };
            InstrumentList.InstrumentInformation older = new InstrumentList.InstrumentInformation { imageversion = "9.50", fileversion = "10.50", imagechecksum = "1A2B", filechecksum = "3C4D" };
            Assert.IsTrue(new InstrumentList().IsCurrent(newer));
            Assert.IsFalse(new InstrumentList().IsCurrent(older));
        }

        [Test]
        public void HeaderOfNoKnownSizeIsRejected()
        {
            // Assert.Throws<Exception> requires exactly System.Exception, not a subclass, so these
            // pin the type the conversion throws for 37 and 285 bytes.
            Assert.Throws<Exception>(() => Convert003(new byte[37], Header(typeof(AllianceLoader))));
            Assert.Throws<Exception>(() => Convert003(new byte[285], Header(typeof(AllianceLoader))));
        }
    }
}
