/*
 * Converts the collected PreSummaryData rows into SummaryData rows for the summary. Callers fill
 * PreSummaryDataList before calling createSummaryData, and the output keeps the input order. Rows
 * whose part type is "梁部" are split into part-level and section-level beam rows. All other rows
 * become a single part-level row with "-" as the section.
 */
using FacilityInspection;
using System;
using System.Collections.Generic;

namespace FacilityInspection
{
    class SummaryDataCreater
    {
        public List<PreSummaryData> PreSummaryDataList { get; set; }
        private string beamPartsTypeName = "梁";
        private string beamSectionsPartsTypeName = "梁(部位)";
        private string noDataString = "-";
        private string beamBottomSectionName = "梁下面";
        private string beamLeftSectionName = "梁側面L";
        private string beamRightSectionName = "梁側面R";

        public SummaryDataCreater()
        {
            PreSummaryDataList = new List<PreSummaryData>();
        }

        public List<SummaryData> createSummaryData()
        {
            List<SummaryData> summaryDataList = new List<SummaryData>();
            foreach (PreSummaryData pre in PreSummaryDataList)
            {
                // partsType must not be null, because CompareTo is called on it. The same holds
                // for sectionName on beam rows.
                if (pre.partsType.CompareTo("梁部") == 0)
                {
                    string section;
                    if (pre.sectionName.CompareTo("左側側面") == 0)
                    {
                        section = beamLeftSectionName;
                    } else if (pre.sectionName.CompareTo("右側側面") == 0)
                    {
                        section = beamRightSectionName;
                    }
                    else
                    {
                        // Any section other than the left and right sides yields two rows. A beam
                        // row with another section first adds a "梁" part row with the part count
                        // and maximum level, then a "梁下面" section row. Side rows add only their
                        // section row.
                        summaryDataList.Add(new SummaryData(pre.partsName, beamPartsTypeName, noDataString, pre.deformationNumberInParts, pre.levelMaxInParts));
                        section = beamBottomSectionName;
                    }

                    // The section row takes the count and level from the section fields, not the
                    // part fields.
                    summaryDataList.Add(new SummaryData(pre.partsName, beamSectionsPartsTypeName, section, pre.deformationNumberInSection, pre.deformationLevelSection));
                }
                else
                {
                    summaryDataList.Add(new SummaryData(pre.partsName, pre.partsType, noDataString, pre.deformationNumberInParts, pre.levelMaxInParts));
                }
            }

            return summaryDataList;
        }
    }

    /// <summary>
    /// Holds one input row, which has both section-level and part-level deformation counts and
    /// levels.
    /// </summary>
    public class PreSummaryData
    {
        public string partsName { get; set; }
        public string partsType { get; set; }
        public string sectionName { get; set; }
        public int deformationNumberInSection { get; set; }
        public string deformationLevelSection { get; set; }
        public int deformationNumberInParts { get; set; }
        public string levelMaxInParts { get; set; }

        public PreSummaryData(string partName, string partsTypeName, string section, int defNumInSection, string level, int defNumInParts, string partsLevel)
        {
            partsName = partName;
            partsType = partsTypeName;
            sectionName = section;
            deformationNumberInSection = defNumInSection;
            deformationLevelSection = level;
            deformationNumberInParts = defNumInParts;
            levelMaxInParts = partsLevel;
        }
    }

    /// <summary>
    /// Holds one output row. deformationNumber carries the section count for beam section rows and
    /// the part count for part rows.
    /// </summary>
    public class SummaryData
    {
        public string partsName { get; set; }
        public string partsType { get; set; }
        public string sectionName { get; set; }
        public int deformationNumber { get; set; }
        public string deformationLevel { get; set; }


        public SummaryData(string partName, string partsTypeName, string section, int defNumInSection, string level)
        {
            partsName = partName;
            partsType = partsTypeName;
            sectionName = section;
            deformationNumber = defNumInSection;
            deformationLevel = level;
        }
    }
}
