/*
 * Draws a ring that grows and shrinks for the Razor skill and damages units on the opposing side
 * near the cast point. Cast tweens Radius, while Update redraws the LineRenderer circle and scales
 * the particles from Radius every frame. Each hit is delayed by distance through a coroutine, and
 * the object destroys itself 5 s after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class RazorSkill : MonoBehaviour
{
    #region Move circle

    public int segments; 
    public float Radius; 
    private LineRenderer line; 

    void Start()
    {
        

        line = gameObject.GetComponent<LineRenderer>();

        // segments + 1 points let the last point repeat the first and close the ring.
        line.positionCount = segments + 1;
        line.useWorldSpace = false;
        CreatePoints();

        Destroy(gameObject, 5);
    }

    void CreatePoints()
    {
        Radius = 0.0f;
        float x;
        float y;
        float z = 0f;

        // Points start at 20 degrees and step by 360/segments; for example, segments 36 gives 10
        // degree steps.
        float angle = 20f;

        for (int i = 0; i < (segments + 1); i++)
        {
            x = Mathf.Sin(Mathf.Deg2Rad * angle) * Radius;
            y = Mathf.Cos(Mathf.Deg2Rad * angle) * Radius;

            line.SetPosition(i, new Vector3(x, y, z));

            angle += (360f / segments);
        }
    }

    private void Update()
    {
        float x;
        float y;
        float z = 0f;

        float angle = 20f;

        for (int i = 0; i < (segments + 1); i++)
        {
            x = Mathf.Sin(Mathf.Deg2Rad * angle) * Radius;
            y = Mathf.Cos(Mathf.Deg2Rad * angle) * Radius;

            line.SetPosition(i, new Vector3(x, y, z));

            angle += (360f / segments);
        }

        parts.transform.localScale = new Vector3(Radius, Radius, Radius);
    }

    #endregion  
    public GamplayField Gameplay;
    public ParticleSystem parts;

    public void Cast(Vector2 InitialCoordinates, GamplayField _gameplay, bool CastFromFriend, int Damage)
    {
        // After a 2 s delay Radius goes to 1.75 in 0.8 s and yoyos back to its start value, so the
        // ring peaks at 2.8 s and closes at 3.6 s, inside the 5 s lifetime.
        DOTween.To(() => Radius, x => Radius = x, 1.75f, 0.8f)
            .SetLoops(2, LoopType.Yoyo)
            .SetEase(Ease.OutSine)
            .SetDelay(2f);
        Gameplay = _gameplay;

        if (CastFromFriend)
        {
            for(int i = 0; i < Gameplay.Enemies.Length; i++)
            {
                if(Gameplay.Enemies[i] != null)
                {
                    // Delay grows with distance; for example, distance 2 gives 2 * 0.6 + 1 = 2.2
                    // s, and the 3.5 range caps it near 3.1 s.
                    float Delay = Vector2.Distance(InitialCoordinates, Gameplay.Enemies[i].Coordinates) * 0.6f + 1f;
                    print(Delay);
                    if (Vector2.Distance(InitialCoordinates, Gameplay.Enemies[i].Coordinates) < 3.5f)
                    {
                        StartCoroutine(DealDamage(Gameplay.Enemies[i], Damage, Delay));
                    }
                        
                }
            }
        }
        else
        {
            for (int i = 0; i < Gameplay.Friends.Length; i++)
            {
                if (Gameplay.Friends[i] != null)
                {
                    float Delay = Vector2.Distance(InitialCoordinates, Gameplay.Friends[i].Coordinates) * 0.6f + 1f;
                    // Enemy casts use a range of 3, shorter than the 3.5 used for friendly casts.
                    if (Vector2.Distance(InitialCoordinates, Gameplay.Friends[i].Coordinates) < 3f)
                    {
                        StartCoroutine(DealDamage(Gameplay.Friends[i], Damage, Delay));
                    }
                }
            }
        }
    }

    IEnumerator DealDamage(ChessLogic Target, int Damage, float time)
    {
        yield return new WaitForSeconds(time);

        // The target may have been destroyed during the wait, and Unity's null check skips it.
        if(Target != null)
        {
            Target.GetMagicDamage(Damage);
        }
    }
}
