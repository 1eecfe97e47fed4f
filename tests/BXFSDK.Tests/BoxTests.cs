/*
 * Checks that an SDKBox configures its cubes from either a config file path or raw XML text, and
 * that a BXFValidator built this way accepts a well-formed heartbeat while rejecting bad messages.
 * A malformed config is expected to surface through the process-wide SDKExceptionHandler event
 * rather than a throw. Cubes registered under a name with no matching config element are expected
 * to throw.
 */
using System;
using System.IO;
using Xunit;

namespace BXFSDK.Tests
{
    public class BoxTests
    {
        private const string Schema = "<XsdValidator bxf='Schema/BxfMessage.xsd' />";
        private const string Loggers = "<ErrorLogger error='true' warn='true' /><BXFLogger incoming='false' outcoming='false' />";
        private static readonly string Valid = Boxes.Message("Heartbeat", "urn:uuid:" + Guid.NewGuid(), "");

        /// <summary>
        /// Registers the validator and both logger singletons under the element names used in the
        /// config, then activates the box. The returned validator is only usable after Activate.
        /// </summary>
        private static BXFValidator Validator(string config)
        {
            SDKBox box = new SDKBox(config);
            BXFValidator validator = new BXFValidator();
            box.AddCube(validator, "XsdValidator");
            box.AddCube(ErrorLogger.Instance, "ErrorLogger");
            box.AddCube(BxfMessageLogger.Instance, "BXFLogger");
            box.Activate();
            return validator;
        }

        [Fact]
        public void BoxReadsItsCubesFromAFileOrXmlTextAndRejectsAMissingCube()
        {
            // Covers the file-path form of the config. The second call below covers the inline-XML
            // form.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Cubes>" + Schema + Loggers + "</Cubes>");
            Assert.True(Validator(file).Validate(Valid));
            File.Delete(file);
            Assert.True(Validator("<Cubes>" + Schema + Loggers + "</Cubes>").Validate(Valid));

            // An unreadable config leaves the box without cubes: the validator never gets its schema.
            SDKException reported = null;
            // Subscribed only around the bad-config call and removed straight after, because the
            // handler is a singleton shared by every test.
            cbException report = e => reported = e;
            SDKExceptionHandler.Instance.OnException += report;
            // The missing closing Cubes tag makes the config unparseable.
            Assert.False(Validator("<Cubes>" + Schema + Loggers).Validate(Valid));
            SDKExceptionHandler.Instance.OnException -= report;
            Assert.Equal("SDKBox Config Error", reported.Message);

            SDKBox box = new SDKBox("<Cubes>" + Schema + "</Cubes>");
            // The config has only an XsdValidator element, so the test expects the error to name
            // the missing Cubes/Agent path.
            SDKException agent = Assert.Throws<SDKException>(() => box.AddCube(new TrafficAgent(), "Agent"));
            Assert.Contains("Cubes/Agent", agent.Message);
            SDKException adapter = Assert.Throws<SDKException>(() => box.AddCube(new TransportAdapter_HttpPost(), "HttpPostAdapter"));
            Assert.Contains("Cubes/HttpPostAdapter", adapter.Message);
        }

        [Fact]
        public void ValidatorPassesValidMessagesAndLogsWhyOthersFail()
        {
            BXFValidator validator = Validator("<Cubes>" + Schema + Loggers + "</Cubes>");
            Assert.True(validator.Validate(Valid));

            // The tick suffix makes the marker unique to this run, so entries already in the log
            // file cannot satisfy the check below.
            string marker = "Bogus" + DateTime.Now.Ticks;
            Assert.False(validator.Validate(Boxes.Message(marker, "urn:uuid:1", "")));
            Assert.Contains(marker, File.ReadAllText("Log/errorlog.html"));
            // Works only because Message writes exactly this dateTime attribute text, so Replace
            // finds it.
            Assert.False(validator.Validate(Valid.Replace("dateTime='2026-12-15T06:00:00'", "dateTime='yesterday'")));
            // Renames the message's id attribute to ref. The test expects the schema to reject the
            // result.
            Assert.False(validator.Validate(Valid.Replace(" id=", " ref=")));
            Assert.False(validator.Validate("not xml"));

            // Without a schema in its config every message is rejected.
            Assert.False(Validator("<Cubes><XsdValidator />" + Loggers + "</Cubes>").Validate(Valid));
        }
    }
}
