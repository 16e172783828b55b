/*
 * After m_TimerMax seconds, applies m_newState to an optional component's enabled flag and an
 * optional GameObject's active flag, and can repeat.
 */
using UnityEngine;

public class TimedComponentActive : MonoBehaviour
{
	[SerializeField] private bool m_Repeatable;


	[SerializeField] private MonoBehaviour m_ComponentToSet;
	[SerializeField] private GameObject m_GoToSet;

	[SerializeField] private bool m_newState;

	
	 

	[SerializeField] private float m_TimerMax = 15;


	private void Start()
	{
		Invoke("setself", m_TimerMax);
	}

	void setself()
	{
		Debug.Log ("setting");
		// Either target may be left empty; only the assigned ones change.
		if (m_ComponentToSet != null) {
			m_ComponentToSet.enabled = m_newState;
		
		}
		if ( m_GoToSet  ) {
			m_GoToSet.SetActive (m_newState);
		}

		if ( m_Repeatable ) {
			// Calling Start again schedules the next call, so a repeatable timer reapplies the
			// same state every m_TimerMax seconds.
			Start ();
		}
	}
}
