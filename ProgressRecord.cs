/*
 * Counts answered questions per category and turns each count into a percentage string. Answered
 * parses the category number, updates that category's correct and total counters, then calls
 * CalculateProgress. CalculateProgress rewrites the one category's string and passes all five
 * strings into the report object. It then stores the report under a key built from the current
 * user id and reads it back, replacing the held report. Every screen reaches the same counters
 * through the lazily created Instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ProgressRecord
{
	OfflineDataManager.ProgressReport progressReport;

    /// <summary>
    /// Created on the first Instance read and kept for the rest of the run, so counts build up
    /// across scenes.
    /// </summary>
    private static ProgressRecord _instance;//singlton instance
    private Tag tags;

    private int totalHOTS;
    private int totalPS;
    private int totalEA;
    private int totalCR;
    private int totalV;

    private int correctHOTS;
    private int correctPS;
    private int correctEA;
    private int correctCR;
    private int correctV;

    /// <summary>
    /// These stay null until their category gets its first answer, and the report receives them as
    /// they stand.
    /// </summary>
    public string progressHOTS;
    public string progressPS;
    public string progressEA;
    public string progressCR;
    public string progressV;

    private ProgressRecord()
    {
		progressReport =	new OfflineDataManager.ProgressReport();
    }

    //returns instance of ProgressRecord
    public static ProgressRecord Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProgressRecord();

            }
            return _instance;
        }
    }

    //tags for the questions
    private enum Tag
    {
        HOTS = 1,
        PROBLEM_SOLVING = 2,
        EXPLORATION = 3,
        CRITICAL_READING = 4,
        VISUALIZATION = 5

    }

    //public method enter values
    public void Answered(string tag_answer, bool correct)
    {
        // A string that does not parse leaves result at 0, which no case matches, so nothing is
        // counted.
        int result = 0;
        int.TryParse(tag_answer, out result);

        // Only 1 to 5 match a case; any other number falls to default and is ignored.
        tags = (Tag)result;

        switch (tags)
        {
            case Tag.HOTS:
                if (correct)
                    correctHOTS++;
                // The total rises even when the answer is wrong, and before CalculateProgress
                // runs, so the divisor is at least 1.
                ++totalHOTS;
                CalculateProgress(Tag.HOTS);
                break;
            case Tag.PROBLEM_SOLVING:
                if (correct)
                    correctPS++;
                ++totalPS;
                CalculateProgress(Tag.PROBLEM_SOLVING);
                break;
            case Tag.EXPLORATION:
                if (correct)
                    correctEA++;
                ++totalEA;
                CalculateProgress(Tag.EXPLORATION);
                break;
            case Tag.CRITICAL_READING:
                if (correct)
                    correctCR++;
                ++totalCR;
                CalculateProgress(Tag.CRITICAL_READING);
                break;
            case Tag.VISUALIZATION:
                if (correct)
                    correctV++;
                ++totalV;
                CalculateProgress(Tag.VISUALIZATION);
                break;
            default:
                break;
        }

    }

    //calculates the progress
    private void CalculateProgress(Tag tags)
    {
        float percent = 0f;


        switch (tags)
        {
            case Tag.HOTS:
                // For example, 3 correct out of 4 gives 0.75 * 100 = 75, stored as "75%"; 1 of 3
                // keeps the float's decimals, such as "33.33333%".
                percent = ((float)correctHOTS / totalHOTS) * 100;
				progressHOTS=percent.ToString()+"%";
                break;
            case Tag.EXPLORATION:
                percent = ((float)correctEA / totalEA) * 100;
				progressEA=percent.ToString()+"%";
                break;
            case Tag.PROBLEM_SOLVING:
                percent = ((float)correctPS / totalPS) * 100;
				progressPS=percent.ToString()+"%";
                break;
            case Tag.CRITICAL_READING:
                percent = ((float)correctCR / totalCR) * 100;
				progressCR=percent.ToString()+"%";
                break;
            case Tag.VISUALIZATION:
                percent = ((float)correctV / totalV) * 100;
				progressV=percent.ToString()+"%";
                break;
            default:
                break;
        }
		// All five strings are passed every time, so the stored report always holds the latest
		// value of each category.
		progressReport.AddProgresReportInformation(progressHOTS, progressPS, progressEA, progressCR, progressV);
		EncodeData.Instance.Encode<OfflineDataManager.ProgressReport>(progressReport, EmailLogin.currentUserId + "ProgressReport");

		// Reading the report back under the same key makes the held report match what was stored.
		progressReport = EncodeData.Instance.Decode<OfflineDataManager.ProgressReport>(EmailLogin.currentUserId + "ProgressReport");
		Debug.LogError(progressReport.progressHOTS + "\t" + progressReport.progressEA + "\t" + progressReport.progressPS + "\t" + progressReport.progressCR + "\t" + progressReport.progressV);


        Debug.LogError("Progress is: " + percent+"progressHOTS"+progressHOTS+"progressEA"+progressEA+"progressPS"+progressPS+"progressCR"+progressCR+"progressV"+progressV);
    }

}
