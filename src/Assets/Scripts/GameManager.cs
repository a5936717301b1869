/*
 * Waits three seconds after play begins, then asks Manager_System_Event, once, to start the event
 * at eventIndex.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField] private int dayState = 1;
    [SerializeField] private int eventIndex = 1;
    private float stateTimer = 3f;
    private bool isRunning = true;

    // Start is called before the first frame update
    public void Start()
    {
        // The integer overload of Random.Range leaves out its upper bound, so the index is 0 to 8.
        eventIndex = Random.Range(0, 9);
    }

    // Update is called once per frame
    private void Update()
    {
        if (isRunning)
        {
            stateTimer -= Time.deltaTime;
        }

        PlayEvent(eventIndex);

    }


    private void PlayEvent(int eventIndex)
    {
        // isRunning is cleared here, so the timer stops and NextEvent is called only once.
        if (isRunning && stateTimer <= 0)
        {
            isRunning = false;
            FindObjectOfType<Manager_System_Event>().NextEvent(eventIndex);
        }
    }
}
