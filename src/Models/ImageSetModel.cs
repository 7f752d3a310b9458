/*
 * Holds one image set's identifiers, date and label, and builds a folder name from them.
 */
namespace ImageBank.ExportTool.Models
{
    public class ImageSetModel
    {
        public string ImageSetId { get; set; }
        public string PatientId { get; set; }
        public string ImageSetDate { get; set; }
        public string Label { get; set; }

        public string FolderName
        {
            get
            {
                string folderName = ImageSetDate + "(" + ImageSetId + ")";

                // A null or empty label leaves just date(id).
                if(!string.IsNullOrEmpty(Label))
                {
                    // Each of / \ : * ? " < > | in the label becomes a hyphen, so label "CT/MR"
                    // gives ", CT-MR".
                    folderName += ", " + Label.Replace("/", "-").Replace("\\", "-").Replace(":", "-")
                                         .Replace("*", "-").Replace("?", "-").Replace("\"", "-").Replace("<", "-").Replace(">", "-").Replace("|", "-");
                }

                return folderName;
            }
        }
    }
}
