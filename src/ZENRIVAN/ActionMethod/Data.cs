/*
 * One action row read by position from an SSIO data row, with the empty-data marker turned into
 * empty strings. A non-empty GlobalMethod builds a manager, and RunGlobalMethod invokes it with
 * this row. Without a GlobalMethod, RunGlobalMethod does nothing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using ZENRIVAN.SSIO;
using ZENRIVAN.GlobalMethod;

namespace ZENRIVAN.ActionMethod
{
    public class Data : Inputter
    {
        public string ClipName = string.Empty;
        public string Descript = string.Empty;
        public float Time;

        public bool isEnd;
        public bool isEndOnly;

        public string GlobalMethod = string.Empty;
        public string GlobalParameta = string.Empty;

        public string Caller_Name = string.Empty;
        public string GlobalCommand = string.Empty;

        ZENRIVAN.GlobalMethod.Manager<ActionMethod__PS0010.Del_eventMethod> GMethod = null;

        public Data() { }

        public Data(ZENRIVAN.SSIO.Data serialize)
        {
            Load(serialize);
        }

        void Load(ZENRIVAN.SSIO.Data serialize)
        {
            List<string> serializeList = new List<string>(serialize);

            for (int ii = 0; ii < serializeList.Count; ii++)
            {
                if (serializeList[ii] == Separator.EmptyData)
                    serializeList[ii] = string.Empty;
            }

            // Column 0 is not read, and columns 1 to 9 fill the fields, so the row needs at least
            // ten entries.
            this.ClipName = serializeList[1];

            this.Descript = serializeList[2];
            
            // A failed TryParse leaves Time at 0 and the flags at false.
            float.TryParse(serializeList[3], out this.Time);
            bool.TryParse(serializeList[4], out this.isEnd);
            bool.TryParse(serializeList[5], out this.isEndOnly);

            this.GlobalMethod = serializeList[6];
            this.GlobalParameta = serializeList[7];

            this.Caller_Name = serializeList[8];
            this.GlobalCommand = serializeList[9];

            if (string.IsNullOrEmpty(this.GlobalMethod) == false)
                GMethod = new ZENRIVAN.GlobalMethod.Manager<ActionMethod__PS0010.Del_eventMethod>(this.GlobalMethod);
        }

        public void RunGlobalMethod()
        {
            if (GMethod == null)
                return;

            GMethod.Method(this);
        }
    }
}
