/*
 * Builds one report row for a single part. It gathers the inspection rows whose Parts equals the
 * part's Id, puts the display name of their lowest set level into the column for the part's type,
 * and keeps a memo as the comment.
 */
using System.Linq;
using dataaggregation.DataSet;

namespace dataaggregation.Model
{
    public class CAggregationByCIMBuzai_Item
    {
        public int BlockNumber;
        public string BuzaiCoord;
        public string SlabLevel;
        public string BeamLevel;
        public string PileLevel;
        public string Comment;
		public CAggregationByCIMBuzai_Item(int nBlockNumber, InspectionDataSet inspectionDataset, InspectionDataSet.PartsDataTableRow parts)
		{
			BlockNumber = nBlockNumber;
			BuzaiCoord = parts.Name;
			SlabLevel = "";
			BeamLevel = "";
			PileLevel = "";
			Comment = "";

			var insps = from i in inspectionDataset.InspectionDataTable
						where i.Parts == parts.Id
						select i;
			// -1 means no level. It stays -1 when no matching inspection has a level, so the
			// lookups below then use -1 as the key.
			int level = -1;
			if (insps.Any(x => x.Level != -1))
			{
				level = insps.Where(x=>x.Level != -1).Min(x => x.Level);
			}

			// Part types other than these three leave every level field empty.
			switch (parts.PartsType)
			{
				case (int)DataSetAccess.EPartsType.Slab_Parts:		// Slab
					this.SlabLevel = ConstInspectionDataSet.dicLevelDispPos2Name[level];
					break;
				case (int)DataSetAccess.EPartsType.Beam_Parts:
					this.BeamLevel = ConstInspectionDataSet.dicLevelDispPos2Name[level];	// Beam
					break;
				case (int)DataSetAccess.EPartsType.Column_Parts:
					this.PileLevel = ConstInspectionDataSet.dicLevelDispPos2Name[level];	// Column
					break;
			}

			// Each non-null memo overwrites the previous one, so the last one in table order is
			// kept.
			foreach (var insp in insps)
			{
				if (insp.IsMemoNull() == false)
				{
					this.Comment = insp.Memo;
				}
			}
		}
	}
}
