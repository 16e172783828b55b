using System;

/// <summary>
/// The profiles and the progress report that the game keeps on the device through EncodeData.
/// </summary>
public class OfflineDataManager {

	[Serializable]
	public class ChildData
	{
		public string fName;
		public string lName;
		public string gender;
		public string age;
		public string grade;
		public string school;
		public string city;
	}

	[Serializable]
	public class ParentData
	{
		public string fName;
		public string lName;
		public string gender;
	}

	[Serializable]
	public class ProgressReport
	{
		public string progressHOTS;
		public string progressPS;
		public string progressEA;
		public string progressCR;
		public string progressV;

		public void AddProgresReportInformation(string hots, string ps, string ea, string cr, string v)
		{
			progressHOTS = hots;
			progressPS = ps;
			progressEA = ea;
			progressCR = cr;
			progressV = v;
		}
	}
}
