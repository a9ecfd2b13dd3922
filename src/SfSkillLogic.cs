/*
 * Schedules delayed magic damage on every unit of the opposing side, with no range limit, and
 * destroys itself 5 s after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SfSkillLogic : MonoBehaviour
{
    public GamplayField Gameplay;

    void Start()
    {
        Destroy(gameObject, 5f);
    }

    public void Update()
    {

    }

    public void Cast(Vector2 InitialCoordinates, GamplayField _gameplay, bool CastFromFriend, int Damage)
    {
        Gameplay = _gameplay;

        if (CastFromFriend)
        {
            for (int i = 0; i < Gameplay.Enemies.Length; i++)
            {
                if (Gameplay.Enemies[i] != null)
                {
                    // Delay is distance * 0.6 + 0.5; for example, distance 3 gives 2.3 s.
                    // Coroutines stop when the object is destroyed, so targets beyond about 7.5
                    // units, whose delay passes 5 s, would not be hit.
                    float Delay = Vector2.Distance(InitialCoordinates, Gameplay.Enemies[i].Coordinates) * 0.6f + 0.5f;
                    
                    StartCoroutine(DealDamage(Gameplay.Enemies[i], Damage, Delay));
                }
            }
        }
        else
        {
            for (int i = 0; i < Gameplay.Friends.Length; i++)
            {
                if (Gameplay.Friends[i] != null)
                {
                    float Delay = Vector2.Distance(InitialCoordinates, Gameplay.Friends[i].Coordinates) * 0.6f + 0.5f;
                    
                    StartCoroutine(DealDamage(Gameplay.Friends[i], Damage, Delay));
                }
            }
        }
    }

    IEnumerator DealDamage(ChessLogic Target, int Damage, float time)
    {
        yield return new WaitForSeconds(time);

        // Skips targets destroyed during the wait.
        if (Target != null)
        {
            Target.GetMagicDamage(Damage);
        }
    }
}
