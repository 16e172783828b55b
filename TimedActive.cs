/*
 * Sets its own GameObject active or inactive once, m_TimerMax seconds (15 by default) after Start.
 */
using UnityEngine;

public class TimedActive : MonoBehaviour 
{
    [SerializeField] private bool m_AfterTimerState;

    [SerializeField] private float m_TimerMax = 15;


    private void Start()
    {
        Invoke("setself", m_TimerMax);
    }

    void setself()
    {
        this.gameObject.SetActive(m_AfterTimerState);
    }
}
