/*
 * Deserializing the XML in the constructor fills the static string table with four rows. The tests
 * read them by ID and by name under the current language and fill parameters from StringMap. They
 * also check that StringMap replaces a repeated key and reports a missing one on the console.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using SharedEngine.Config;
using SharedEngine.DataTable;
using Xunit;

namespace SharedEngine.Tests
{
    public class StringTableTests
    {
        /// <summary>
        /// Row 101 carries all four languages and the others only English. 'None' marks an unused
        /// parameter, and row 104 sets only Parameter2.
        /// </summary>
        const string Xml =
            "<StringTable><Strings>" +
            "<String ID='101' Name='Plain' Size='12' Parameter1='None' Parameter2='None' English='A' Korean='K' Japanese='J' Chinese='C' />" +
            "<String ID='102' Name='One' Size='14' Parameter1='who' Parameter2='None' English='Hi {0}' />" +
            "<String ID='103' Name='Two' Size='14' Parameter1='who' Parameter2='what' English='{0} has {1}' />" +
            "<String ID='104' Name='SecondOnly' Size='14' Parameter1='None' Parameter2='what' English='x {0}' />" +
            "</Strings></StringTable>";

        public StringTableTests()
        {
            // The result is discarded, because deserializing alone makes the rows reachable
            // through the static lookups.
            new XmlSerializer(typeof(StringTable)).Deserialize(new StringReader(Xml));
            // English is reset here for every test, so FollowsTheCurrentLanguage cannot leak its
            // last choice into another test.
            Language.Type = LanguageType.English;
        }

        [Fact]
        public void GivesStringByIdAndByNameWithSize()
        {
            Assert.Equal("A", StringTable.GetString(101));
            // An unknown ID gives an empty string, not null.
            Assert.Equal("", StringTable.GetString(999));

            int size = 7;
            string text = "kept";
            // An unknown name leaves both ref arguments as they were.
            StringTable.GetString("Missing", ref size, ref text);
            Assert.Equal("kept", text);
            Assert.Equal(7, size);

            StringTable.GetString("Plain", ref size, ref text);
            Assert.Equal("A", text);
            Assert.Equal(12, size);
        }

        [Fact]
        public void FollowsTheCurrentLanguage()
        {
            Language.Type = LanguageType.Korean;
            Assert.Equal("K", StringTable.GetString(101));
            Language.Type = LanguageType.Japanese;
            Assert.Equal("J", StringTable.GetString(101));
            Language.Type = LanguageType.Chinese;
            Assert.Equal("C", StringTable.GetString(101));
        }

        [Fact]
        public void FillsParametersFromStringMap()
        {
            // Parameter1's value fills {0} and Parameter2's fills {1}, so row 103 becomes "Kim has
            // 3".
            StringMap.RegisterString("who", "Kim");
            StringMap.RegisterString("what", "3");

            Assert.Equal("Hi Kim", StringTable.GetString(102));
            Assert.Equal("Kim has 3", StringTable.GetString(103));
            // Parameter1 is 'None', so the {0} comes back as written even though Parameter2 is
            // set.
            Assert.Equal("x {0}", StringTable.GetString(104));
        }

        [Fact]
        public void StringMapReplacesKeysAndLogsMissingOnes()
        {
            StringMap.RegisterString("map-key", "first");
            Assert.Equal("first", StringMap.GetString("map-key"));
            StringMap.RegisterString("map-key", "second");
            Assert.Equal("second", StringMap.GetString("map-key"));

            // Console output is captured to see the missing key reported. The finally restores it
            // so a failing assert does not leave later tests writing into the StringWriter.
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                // A missing key gives the text "None", not null.
                Assert.Equal("None", StringMap.GetString("no-such-key"));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("no-such-key", log.ToString());
        }
    }
}
