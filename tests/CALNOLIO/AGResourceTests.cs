/*
 * Reads the embedded XML settings that AGResource hands out as streams and checks their shape. The
 * common settings must name plug-ins in AGResource's own assembly for engines 1 and 10. Each
 * engine also needs a region tree and grid layouts, and anything not present must come back as
 * null. Load asserts that a stream was given, then loads it and disposes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using CALNOLIO;
using Xunit;

namespace Tests.CALNOLIO
{
    public class AGResourceTests
    {
        private static XmlDocument Load(Stream stream)
        {
            Assert.NotNull(stream);
            XmlDocument doc = new XmlDocument();
            using (stream) doc.Load(stream);
            return doc;
        }

        [Fact]
        public void CommonSettingsNamePlugInsInThePartsAssemblyForBaiduAnd360()
        {
            XmlDocument doc = Load(AGResource.Instance().GetCommonSettingStream("BaiduEditor"));

            var parts = typeof(AGResource).Assembly;
            foreach (string section in new[] { "InfoServiceSettings", "CostReportSettings" })
            {
                var entries = doc.SelectNodes("AppConfig/" + section + "/*").Cast<XmlElement>().ToList();
                // Each section holds exactly two entries, for engine 1 and then engine 10, in that
                // order.
                Assert.Equal(new[] { "1", "10" }, entries.Select(e => e.GetAttribute("SE")));
                foreach (XmlElement e in entries)
                {
                    Assert.Equal(Path.GetFileName(parts.Location), e.GetAttribute("AssemblyName"));
                    Assert.NotEmpty(e.GetAttribute("InstanceName"));
                }
            }
            // Only tracking entries with a non-empty Value attribute are counted, and exactly two
            // must be filled.
            Assert.Equal(2, doc.SelectNodes("AppConfig/TrackingSettings/*[@Value!='']").Count);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(10)]
        public void EngineSettingsHoldProvincesUnderANegativeRootAndLayoutsThatLoad(int se)
        {
            XmlDocument doc = Load(AGResource.Instance().GetSettingStream(se));

            // Callers take a region whose parent code is negative for a province.
            XmlElement root = (XmlElement)doc.SelectSingleNode("AppConfig/RegionSettings/Region");
            Assert.True(int.Parse(root.GetAttribute("Code")) < 0);
            // The root must hold more than 30 child regions directly beneath it.
            Assert.True(root.SelectNodes("Region").Count > 30);

            // There are seven grids across all editors, and each one's LayoutFile must open as a
            // document whose root element is Layout.
            Assert.Equal(7, doc.SelectNodes("AppConfig/EditorSettings/*/Grid").Count);
            foreach (XmlElement grid in doc.SelectNodes("AppConfig/EditorSettings/*/Grid"))
                Assert.Equal("Layout", Load(AGResource.Instance().GetGridLayoutStream(se, grid.GetAttribute("LayoutFile"))).DocumentElement.Name);
        }

        [Fact]
        public void AnEngineWithoutSettingsGetsNoStream()
        {
            // Engine 3, an empty name and an unknown layout file each give null rather than
            // throwing.
            Assert.Null(AGResource.Instance().GetSettingStream(3));
            Assert.Null(AGResource.Instance().GetCommonSettingStream(""));
            Assert.Null(AGResource.Instance().GetGridLayoutStream(1, "missing.xml"));
        }
    }
}
