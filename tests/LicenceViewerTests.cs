/*
 * Checks the LicenceViewer model: the state FeatHelper derives from a feature's On, Which,
 * Duration, Start and Finish attributes, the month shift in dates, how a Key sorts products and
 * drops repeated feature IDs, KeyComparer's order, PathHelper's path check, and HaspFileWriter's
 * output. FeatureXml builds the Feature element that most tests feed to the model, with Text set
 * to "Feature " plus the ID.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BravoTix.LicenceViewer.Model;
using BravoTix.LicenceViewer.ViewModels;
using Xunit;

// The model of BravoTix.LicenceViewer (006); its window needs WPF, which does not run here.
public class LicenceViewerTests
{
    static XElement FeatureXml(string id, string on, string which, string duration, string start, string finish)
    {
        return new XElement("Feature", new XAttribute("Id", id), new XAttribute("On", on), new XAttribute("Which", which),
            new XAttribute("Duration", duration), new XAttribute("Start", start), new XAttribute("Finish", finish),
            new XAttribute("Text", "Feature " + id));
    }

    // Dates as the dongle gives them: dd-M-yyyy HH:mm with months counted 0-11.
    [Theory]
    [InlineData("0", "1", "0", "", "", "Disabled")]
    [InlineData("1", "1", "0", "", "", "Perpetual")]
    [InlineData("1", "2", "3", "", "", "TrialExec")]
    [InlineData("1", "2", "0", "", "", "TrialExecExpired")]
    [InlineData("1", "3", "30", "", "", "TrialDaysNotStarted")]
    [InlineData("1", "4", "0", "01-0-2000 00:00", "01-0-2099 00:00", "TrialDaysStarted")]
    [InlineData("1", "4", "0", "01-0-2000 00:00", "01-0-2001 00:00", "TrialDaysExpired")]
    [InlineData("1", "4", "0", "01-0-2000", "01-0-2099", "None")]
    [InlineData("1", "9", "0", "", "", "None")]
    public void FeatStateOfEveryPeriod(string on, string which, string duration, string start, string finish, string state)
    {
        // On 0 gives Disabled whatever else is set. Which 1 gives Perpetual. Which 2 gives
        // TrialExec while Duration is above 0 and TrialExecExpired at 0. Which 3 gives
        // TrialDaysNotStarted. Which 4 gives TrialDaysStarted for a Finish in 2099 and
        // TrialDaysExpired for one in 2001. Dates without a time, or an unknown Which such as 9,
        // give None.
        var feature = new Feature(FeatureXml("1", on, which, duration, start, finish));
        Assert.Equal(state, FeatHelper.GetFeatState(feature).ToString());
    }

    [Fact]
    public void FixMonthShiftsTheSecondToken()
    {
        // Worked example: in "05-2-2024 14:30" the month token 2 is read 0-based, so it becomes
        // 03, written with two digits. "31-11-2099" becomes 31-12. A value with no dash-separated
        // month token, such as "2024", makes the constructor throw ArgumentException.
        var feature = new Feature(FeatureXml("1", "1", "4", "0", "05-2-2024 14:30", "31-11-2099 23:59"));
        Assert.Equal("05-03-2024 14:30", feature.Start);
        Assert.Equal("31-12-2099 23:59", feature.Finish);
        Assert.Throws<ArgumentException>(() => new Feature(FeatureXml("1", "1", "4", "0", "2024", "")));
    }

    [Fact]
    public void ProductsSortedAndRepeatedFeatureIdKeepsTheFirst()
    {
        // Product B is given first but comes out after A. Of the two features with Id 1, the first
        // one (On 0) is kept. The features given as 2, 1 come out ordered 1, 2.
        var key = new Key(XElement.Parse(
            "<Key Id='1' SerieId='1' SerieName='S'><Product Name='B'/>" +
            "<Product Name='A'>" + FeatureXml("2", "1", "1", "0", "", "") + FeatureXml("1", "0", "1", "0", "", "") +
            FeatureXml("1", "1", "1", "0", "", "") + "</Product></Key>"));
        Assert.Equal(new[] { "A", "B" }, key.ProductCollection.Select(p => p.Name));
        var features = key.ProductCollection[0].FeatureCollection;
        Assert.Equal(new[] { "1", "2" }, features.Select(f => f.Id));
        Assert.Equal("0", features[0].On);
    }

    [Fact]
    public void KeyComparerOrdersBySerieName()
    {
        // The keys differ only in SerieName, so the comparer's sign follows the names alone.
        Func<string, Key> key = name => new Key(new XElement("Key", new XAttribute("Id", "1"), new XAttribute("SerieId", "1"), new XAttribute("SerieName", name)));
        var comparer = new KeyComparer();
        Assert.True(comparer.Compare(key("A"), key("B")) < 0);
        Assert.True(comparer.Compare(key("B"), key("A")) > 0);
        Assert.Equal(0, comparer.Compare(key("A"), key("A")));
    }

    [Theory]
    [InlineData("/tmp/keys.xml", true)]
    [InlineData("keys.xml", false)]
    [InlineData("/tmp/keys.txt", false)]
    [InlineData("/tmp/.xml", false)]
    public void PathHelperAcceptsOnlyFullXmlPaths(string path, bool valid)
    {
        // Only a rooted path passes, and only with a non-empty file name before the given
        // extension. A relative name, another extension or a bare ".xml" fail.
        Assert.Equal(valid, PathHelper.IsValidFilePath(path, ".xml"));
    }

    // HaspService reads the key through stubs/BravoTix.HaspFeatureSelector.c, which answers with
    // the file that BRAVOTIX_HASP_INFO names, and the catalogue features.1.xml beside the program.
    [Fact]
    public void HaspFileWriterWritesKeyDataWithTexts()
    {
        // A new random temp folder per run. The finally block deletes it and clears the variable,
        // so no later test reads it.
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        string info = Path.Combine(dir, "info.xml"), output = Path.Combine(dir, "out.xml");
        File.WriteAllText(info, "<HaspInfo><Key Id='7' SerieId='1'><Product Name='P'>" +
            "<Feature Id='2' On='1' Which='1' Duration='0' Start='' Finish=''/></Product></Key><Key Id='8' SerieId='99'/></HaspInfo>");
        try
        {
            Environment.SetEnvironmentVariable("BRAVOTIX_HASP_INFO", info);
            new HaspFileWriter().Write(output, true);
            var root = XDocument.Load(output).Root;
            // The writer adds SerieName "Serie 1" to the key with SerieId 1 and Text "Feature 2"
            // to its feature. The key with SerieId 99 gets no SerieName.
            Assert.Equal("Serie 1", (string)root.Elements("Key").First().Attribute("SerieName"));
            Assert.Equal("Feature 2", (string)root.Descendants("Feature").Single().Attribute("Text"));
            Assert.Null(root.Elements("Key").Last().Attribute("SerieName"));

            // The output is deleted first so that the missing-file check means something. With the
            // info file absent, Write leaves no output file at all.
            File.Delete(output);
            Environment.SetEnvironmentVariable("BRAVOTIX_HASP_INFO", Path.Combine(dir, "missing.xml"));
            new HaspFileWriter().Write(output, true);
            Assert.False(File.Exists(output));
        }
        finally
        {
            Environment.SetEnvironmentVariable("BRAVOTIX_HASP_INFO", null);
            Directory.Delete(dir, true);
        }
    }
}
