/*
 * Turns this object to face one of seventeen destination objects, chosen by the static
 * DoorsOpened.arrowCounter and the current LevelManager level. Each matching destination is also
 * activated. Start puts levels 7 and up straight at counter 5 with destination5 showing. Update
 * then re-aims every frame, using a different counter-to-destination mapping for levels 0 to 6
 * than for levels 7 and up.
 */
using UnityEngine;

public class arrowPoint : MonoBehaviour
{
    /// <summary>
    /// Destinations are numbered from 1 while arrowCounter starts at 0, and the two level ranges in
    /// Update map the counter to them differently.
    /// </summary>
    public GameObject destination1;
    public GameObject destination2;
    public GameObject destination3;
    public GameObject destination4;
    public GameObject destination5;
    public GameObject destination6;
    public GameObject destination7;

    public GameObject destination8;
    public GameObject destination9;
    public GameObject destination10;
    public GameObject destination11;
    public GameObject destination12;
    public GameObject destination13;
    public GameObject destination14;
    public GameObject destination15;
    public GameObject destination16;
    public GameObject destination17;

    private void Start()
    {
        print("ssssssssssssssssssssssssssss"+ LevelManager.Instance.levelNumber);
        // For levels 7 and up, the counter starts at 5, so the second block in Update begins with
        // destination5.
        if (LevelManager.Instance.levelNumber >= 7)
        {
            destination5.SetActive(true);
            // arrowCounter is static on DoorsOpened, so this value is what Update reads on its
            // first frame.
            DoorsOpened.arrowCounter = 5;
            print("Open");

        }
    }

    void Update ()
    {
        // A negative level number matches neither block, so the arrow keeps its last rotation.
        if (LevelManager.Instance.levelNumber >= 0 && LevelManager.Instance.levelNumber <= 6)
        {
            // Counter 0 only aims at destination1 and does not activate it.
            if (DoorsOpened.arrowCounter == 0)
            {
                // LookAt runs every frame, so the arrow follows the destination if it moves.
                transform.LookAt(destination1.transform);
            }
            // In this range counter n aims at destination n+1. For example, counter 3 activates
            // and faces destination4.
            if (DoorsOpened.arrowCounter == 1)
            {
                destination2.SetActive(true);
                transform.LookAt(destination2.transform);
            }
            if (DoorsOpened.arrowCounter == 2)
            {
                destination3.SetActive(true);
                transform.LookAt(destination3.transform);
            }
            if (DoorsOpened.arrowCounter == 3)
            {
                destination4.SetActive(true);
                transform.LookAt(destination4.transform);
            }
            if (DoorsOpened.arrowCounter == 4)
            {
                destination5.SetActive(true);
                transform.LookAt(destination5.transform);
            }
            if (DoorsOpened.arrowCounter == 5)
            {
                destination6.SetActive(true);
                transform.LookAt(destination6.transform);
            }
            if (DoorsOpened.arrowCounter == 6)
            {
                // A counter above 6 matches no branch in this range, so the arrow stops turning.
                destination7.SetActive(true);
                transform.LookAt(destination7.transform);
            }
        }
        // In this range counter n aims at destination n. For example, counter 8 faces
        // destination8. Values below 5 or above 17 leave the arrow where it is.
        if (LevelManager.Instance.levelNumber >= 7)
        {
            if (DoorsOpened.arrowCounter == 5)
            {
                // Activation repeats every frame, and nothing here deactivates earlier
                // destinations, so every destination already reached stays active.
                destination5.SetActive(true);
                transform.LookAt(destination5.transform);
            }
            if (DoorsOpened.arrowCounter == 6)
            {
                destination6.SetActive(true);
                transform.LookAt(destination6.transform);
            }
            if (DoorsOpened.arrowCounter == 7)
            {
                destination7.SetActive(true);
                transform.LookAt(destination7.transform);
            }
            if (DoorsOpened.arrowCounter == 8)
            {
                destination8.SetActive(true);
                transform.LookAt(destination8.transform);
            }
            if (DoorsOpened.arrowCounter == 9)
            {
                destination9.SetActive(true);
                transform.LookAt(destination9.transform);
            }
            if (DoorsOpened.arrowCounter == 10)
            {
                destination10.SetActive(true);
                transform.LookAt(destination10.transform);
            }
            if (DoorsOpened.arrowCounter == 11)
            {
                destination11.SetActive(true);
                transform.LookAt(destination11.transform);
            }
            if (DoorsOpened.arrowCounter == 12)
            {
                destination12.SetActive(true);
                transform.LookAt(destination12.transform);
            }
            if (DoorsOpened.arrowCounter == 13)
            {
                destination13.SetActive(true);
                transform.LookAt(destination13.transform);
            }
            if (DoorsOpened.arrowCounter == 14)
            {
                destination14.SetActive(true);
                transform.LookAt(destination14.transform);
            }
            if (DoorsOpened.arrowCounter == 15)
            {
                destination15.SetActive(true);
                transform.LookAt(destination15.transform);
            }
            if (DoorsOpened.arrowCounter == 16)
            {
                destination16.SetActive(true);
                transform.LookAt(destination16.transform);
            }
            // Counter 17 is the last value handled, so destination17 is the final target.
            if (DoorsOpened.arrowCounter == 17)
            {
                destination17.SetActive(true);
                transform.LookAt(destination17.transform);
            }
        }
    }
}
