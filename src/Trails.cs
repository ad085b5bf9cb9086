/*
 * Steps a highlight along this object's children, each holding two sprites. All sprites start at
 * alpha 0.4, then each child's sprite 0 and sprite 1 light in turn for one second each. With
 * children A, B and C the order is A0, A1, B0, B1, C0, C1, then A0 again, with no end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum Cutscene
{
    DadWakeUpTimeLine,
    GrannySleepingTimeLine,
    MeetWithGranny, 
    DiningTableTimeLine,
    BreakFastStartingTimeLine,
    GoToSchoolStartingTimeLine,
    TravelToSchoolTimeLine,
    MeetWithTheTeacherTimeLine,
    BossCallingForMeetingTimeLine,
    MeetingWithBossTimeLine,
    KidsMeetingWithDadTimeLine,
    KidsGoHomeTimeLine,
    GrannyHeadPainTimeLine,
    DadScoldKidTimeLine,
    IceCreamEatingTimeLine,
    ShopingTimeLine,
    KidsGotToyTimeLine,
    PickItemTimeLine,
    GiveMedicineTimeLine,
    KidsLorryTimeLine,
    WifeGoesToSleepTimeLine,
    MakeWifeHappyTimeLine
}
 public class Trails : MonoBehaviour
{
    /// <summary>
    /// Runs again from the first child each time the object is enabled.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(StartTrails());
    }

    IEnumerator StartTrails()
    {
        int count = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each child needs a SpriteRenderer on its first two children, and the second sprite
            // takes the first sprite's RGB here.
            Color c = transform.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().color;
            c.a = 0.4f;
            transform.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().color = c;
            transform.GetChild(i).GetChild(1).GetComponent<SpriteRenderer>().color = c;
        }
        // Count wraps to 0 below, so this condition stays true while the coroutine runs.
        while (count < transform.childCount)
        {
            Color col = transform.GetChild(count).GetChild(0).GetComponent<SpriteRenderer>().color;
            col.a = 1;
            transform.GetChild(count).GetChild(0).GetComponent<SpriteRenderer>().color = col;
            yield return new WaitForSeconds(1);
            
            col.a = 0.4f;
            transform.GetChild(count).GetChild(0).GetComponent<SpriteRenderer>().color = col;
            col.a = 1;
            transform.GetChild(count).GetChild(1).GetComponent<SpriteRenderer>().color = col;

            count++;
            yield return new WaitForSeconds(1);
            col.a = 0.4f;
            transform.GetChild(count - 1).GetChild(1).GetComponent<SpriteRenderer>().color = col;
            col.a = 1;
            // The wrap comes after the last child's sprite 1 has been dimmed through count - 1.
            if (count == transform.childCount)
            {
                count = 0;
            }
            transform.GetChild(count).GetChild(0).GetComponent<SpriteRenderer>().color = col;
            col.a = 0.4f;
            transform.GetChild(count).GetChild(1).GetComponent<SpriteRenderer>().color = col;
        }
    }
}
