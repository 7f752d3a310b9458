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
                return LastName + ", " + FirstName + " (" + GetSsn() + ")";
            }
        }

        #region Private

        private string GetSsn()
        {
            string ssn = string.Empty;

            if (SSN != string.Empty)
            {
                ssn = SSN;
            }
            else
            {
                DateTime date;

                if (DateTime.TryParse(BirthDate, out date))
                {
                    // The format follows the current culture and only dashes are removed. With a
                    // yyyy-MM-dd culture, 1980-03-15 and PersNr 1234 give "19800315-1234".
                    ssn = date.ToShortDateString().Replace("-", string.Empty);
                    ssn += PersNr != string.Empty ? "-" + PersNr : string.Empty;
                }
            }

            return ssn;
        }

        #endregion // Private
    }
}
