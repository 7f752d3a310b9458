/*
 * Checks the folder names the two models build. An image set gives its date, its id in parentheses
 * and, for a non-empty label, a comma and the label with slash, backslash and colon turned into
 * hyphens. A patient gives "Last, First" and an id in parentheses: the SSN when set, otherwise the
 * birth date without hyphens, followed by a hyphen and PersNr when that is set.
 */
using System.Globalization;
using System.Threading;
using ImageBank.ExportTool.Models;
using Xunit;

namespace ImageBank.ExportTool.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ImageSetFolderNameCleansLabel()
        {
            Assert.Equal("2011-01-05(42), CT-head-neck-x", new ImageSetModel { ImageSetId = "42", ImageSetDate = "2011-01-05", Label = "CT/head\\neck:x" }.FolderName);
            Assert.Equal("2011-01-05(42)", new ImageSetModel { ImageSetId = "42", ImageSetDate = "2011-01-05", Label = string.Empty }.FolderName);
        }

        [Fact]
        public void PatientFolderNamePrefersSsnThenBirthDate()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The names are built under en-US, and the previous culture is put back afterwards.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.Equal("Lund, Erik (197001011234)", new PatientModel { FirstName = "Erik", LastName = "Lund", SSN = "197001011234", BirthDate = "1980-03-15", PersNr = "1234" }.FolderName);
            Assert.Equal("Berg, Anna (19800315-1234)", new PatientModel { FirstName = "Anna", LastName = "Berg", SSN = string.Empty, BirthDate = "1980-03-15", PersNr = "1234" }.FolderName);
            Assert.Equal("Holm, Karin (19751102)", new PatientModel { FirstName = "Karin", LastName = "Holm", SSN = string.Empty, BirthDate = "1975-11-02", PersNr = string.Empty }.FolderName);
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
