/*
 * Holds the three strings of one table row, position, result and comment, that
 * CellEditor.writeText writes into a sheet.
 */
namespace XlsxExporterLibrary
{
    public class ResultText
    {
        private string _position;
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }
        private string _result;
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private string _comment;
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }


        /// <summary>
        /// Null arguments become "-", so a newly constructed entry never holds null, though the
        /// setters accept any value; a "-" result gets no background color.
        /// </summary>
        public ResultText(string positionVal, string resultVal, string commentVal)
        {
            if (positionVal == null)
            {
                positionVal = "-";
            }
            if (resultVal == null)
            {
                resultVal = "-";
            }
            if (commentVal == null)
            {
                commentVal = "-";
            }

            Position = positionVal;
            Result = resultVal;
            Comment = commentVal;
        }
    }
}
