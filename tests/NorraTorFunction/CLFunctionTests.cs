/*
 * Unit tests for CLFunction's helpers: applying bid expressions to a price, splitting one CSV line
 * into fields, and reading a gzip-compressed protobuf payload into a type.
 */
using System.IO;
using System.IO.Compression;
using NorraTor.Function;
using ProtoBuf;
using Xunit;

namespace Tests.NorraTorFunction
{
    public class CLFunctionTests
    {
        /// <summary>
        /// Traced with a price of 2.0: "1.234" replaces it, rounded to 1.23; "~80" takes 80% to
        /// give 1.6; "^10%" raises it to 2.2; "^0.5" adds 0.5 to give 2.5; "-25%" lowers it to 1.5;
        /// "-0.3" subtracts to give 1.7.
        /// </summary>
        [Theory]
        [InlineData("1.234", 2.0, 1.23)]
        [InlineData("~80", 2.0, 1.6)]
        [InlineData("^10%", 2.0, 2.2)]
        [InlineData("^0.5", 2.0, 2.5)]
        [InlineData("-25%", 2.0, 1.5)]
        [InlineData("-0.3", 2.0, 1.7)]
        public void BidExpressionsSetOrAdjustThePrice(string bid, double price, double expected)
        {
            Assert.True(CLFunction.GetPrice(bid, ref price));
            Assert.Equal(expected, price);
        }

        [Fact]
        public void AnEmptyBidLeavesThePriceAndAnUnreadableOneIsRejected()
        {
            double price = 2.0;
            // An empty bid returns false and leaves the price as it was; CheckPrice rejects a "^"
            // that is followed by no number.
            Assert.False(CLFunction.GetPrice("", ref price));
            Assert.Equal(2.0, price);
            Assert.False(CLFunction.CheckPrice("^abc"));
        }

        [Fact]
        public void CsvLinesSplitOutsideQuotesAndUnescapeDoubledQuotes()
        {
            // Commas inside quotes stay in the field, doubled quotes become one quote, and the
            // trailing comma yields a fourth, empty field.
            Assert.Equal(new[] { "计划A", "a,b", "say \"hi\"", "" },
                CLFunction.DevideCSVString("计划A,\"a,b\",\"say \"\"hi\"\"\","));
        }

        [ProtoContract]
        public class Row
        {
            [ProtoMember(1)] public string Keyword { get; set; }
            [ProtoMember(2)] public int Clicks { get; set; }
        }

        [Fact]
        public void GzippedProtoBufResultsAreRead()
        {
            byte[] zipped;
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true so the MemoryStream is still readable after the GZipStream is
                // disposed, and that disposal writes the gzip trailer before ToArray.
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                    Serializer.Serialize(gz, new Row { Keyword = "鲜花", Clicks = 7 });
                zipped = ms.ToArray();
            }

            Row row = CLFunction.UnzipProtoBuf<Row>(zipped);

            Assert.Equal("鲜花", row.Keyword);
            Assert.Equal(7, row.Clicks);
        }
    }
}
