/*
 * Holds a patient's identity fields and builds a folder name of last name, first name and an
 * identifier in parentheses.
 */
namespace ImageBank.ExportTool.Models
{
    using System;

    public class PatientModel
    {
        public string PatientId { get; set; }
        public string SSN { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string BirthDate { get; set; }
        public string PersNr { get; set; }

        public string FolderName
        {
            get
            {
                // With no identifier this still yields "Last, First ()".
                return LastName + ", " + FirstName + " (" + GetSsn() + ")";
            }
        }

        #region Private

        private string GetSsn()
        {
            string ssn = string.Empty;

            // Only an exactly empty SSN falls through to the birth-date form.
            if (SSN != string.Empty)
            {
                ssn = SSN;
            }
            else
            {
                DateTime date;

                // The date is parsed with the current culture; if parsing fails the identifier
                // stays empty.
                if (DateTime.TryParse(BirthDate, out date))
                {
                    // The date is written as yyyyMMdd whatever the culture. 1980-03-15 and PersNr 1234
                    // give "19800315-1234".
                    ssn = date.ToString("yyyyMMdd");
                    // PersNr is added after a hyphen unless it is exactly empty.
                    ssn += PersNr != string.Empty ? "-" + PersNr : string.Empty;
                }
            }

            return ssn;
        }

        #endregion // Private
    }
}
