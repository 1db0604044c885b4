/*
 * Holds one record's identifying values, its error message and an IsPassCheck flag that starts at
 * 0. Only the Xwlbm getter does work: it turns the stored code into a name through
 * CodeManager.hsDegreeSort, which must be loaded first.
 */
using System;

namespace Degree
{
    public class ErrorInfo
    {
        private string xm;

        public string Xm
        {
            get { return xm; }
            set { xm = value; }
        }

        private string zjhm;
        private string ksh;
        private string xwlbm;

        /// <summary>
        /// Reading this property gives the name of a 3-character code from CodeManager.hsDegreeSort,
        /// and anything else with the invalid-category text appended; the stored code is kept.
        /// </summary>
        public string Xwlbm
        {
            get
            {
                string xwlbm = this.xwlbm;
                // The stored value must be set before reading, because Length on null throws
                // outside the try. A missing key makes the Hashtable indexer return null, and the
                // ToString call then throws; the catch turns that into the invalid suffix.
                if (this.xwlbm.Length == 3)
                {
                    try
                    {
                        xwlbm = CodeManager.hsDegreeSort[this.xwlbm].ToString().Trim();
                    }
                    catch
                    {
                        xwlbm += " 此为非法的学位类别";
                    }
                }
                else
                {
                    xwlbm += " 此为非法的学位类别";
                }
                return xwlbm;
            }
            set { xwlbm = value; }
        }
        private string zydm;

        public string Zydm
        {
            get { return zydm; }
            set { zydm = value; }
        }

        public string Zjhm
        {
            get { return zjhm; }
            set { zjhm = value; }
        }
        private string errorMsg;
        private int isPassCheck = 0;

        public int IsPassCheck
        {
            get { return isPassCheck; }
            set { isPassCheck = value; }
        }
        

        public string Ksh
        {
            get { return ksh; }
            set { ksh = value; }
        }

        public string ErrorMsg
        {
            get { return errorMsg; }
            set { errorMsg = value; }
        }
        public ErrorInfo()
        {

        }
    }
}
