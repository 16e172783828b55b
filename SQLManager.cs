/*
 * Wraps a SqliteDatabase opened on Kube.db and exposes query, insert and delete as coroutines.
 * Each statement runs synchronously on the coroutine's first step, and the wait that follows only
 * delays what comes after. The fetch appends every row into QuizManager's four static lists and
 * then sets the pass counters on QuizManager.quizManager, so that instance must exist by then.
 */
using System.Collections;
using UnityEngine;

public class SQLManager  {
    private SqliteDatabase sqlDB;
	private const string databaseName = "Kube.db";
    public SQLManager()
    {
        this.sqlDB = new SqliteDatabase(databaseName);
    }
    public IEnumerator FetchFromDataBase(string query)
    {
        Debug.LogError("FetchFromDataBase"+query);
        // StartCoroutine runs this query at once, inside the caller's call. The lists are filled
        // half a second later, so LoadQuestions returns before any questions are available.
        DataTable dt = this.sqlDB.ExecuteQuery(query);
        yield return new WaitForSeconds(0.5f);
        Debug.Log("Wait finish"+dt.Rows.Count);
        foreach (DataRow row in dt.Rows)
        {
            Debug.LogError(row["Question"].ToString());
            QuizManager.questionSet.Add(row["Question"].ToString());
            // The options are joined with ':' to match the Split in ShowQuestionToUser.
            QuizManager.answerSet.Add(row["optionA"].ToString() + ":" + row["optionB"].ToString() + ":" + row["optionC"].ToString()+ ":" + row["optionD"].ToString());
            QuizManager.correctAnswer.Add(row["answer"].ToString());
			QuizManager.tagList.Add(row["tag"].ToString());
            Debug.Log("ShiAnswers" + row["answer"].ToString());
        }
        // The counters cover the whole list after appending. For example, four rows give
        // questionsRead 4 and countOfQuestions 3.
        QuizManager.quizManager.questionsRead = QuizManager.questionSet.Count;
        QuizManager.quizManager.countOfQuestions = QuizManager.questionSet.Count - 1;
        Debug.LogError(dt.Rows.Count);
    }

    /// <summary>
    /// The statement executes on the first step, and the wait only delays the end of the coroutine.
    /// </summary>
    public IEnumerator InsertIntoDataBase(string query)
    {
        this.sqlDB.ExecuteNonQuery(query);
        yield return new WaitForSeconds(0.1f);
      }

    public IEnumerator DeleteFromDataBase(string query)
    {
        this.sqlDB.ExecuteNonQuery(query);
        yield return new WaitForSeconds(0.5f);
        Debug.Log("Rows Deleted");
    }
}
