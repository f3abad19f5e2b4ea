using System.Collections;
using UnityEngine;

/// <summary>
/// The player's character: the kick and punch controls the UI buttons call, and the flags the
/// damage scripts read while an attack lasts.
/// </summary>
public class MyThirdPersonCharacter : MonoBehaviour
{
    public static MyThirdPersonCharacter MyThirdPersonCharacter_instance;
    public bool LagonKick;
    public bool LagonLeftPunch;
    public bool LagonRightPunch;
    public float m_MoveSpeedMultiplier = 1.5f;
    public float m_AnimSpeedMultiplier = 1.5f;
    public Transform Camera_;
    public Animator m_Animator;
    bool dead;

    void Start()
    {
        MyThirdPersonCharacter_instance = this;
        m_Animator = GetComponent<Animator>();
    }

    public void Kick()
    {
        if (Attack("Kick"))
        {
            LagonKick = true;
        }
    }

    public void LeftPunch()
    {
        if (Attack("LeftPunch"))
        {
            LagonLeftPunch = true;
        }
    }

    public void RightPunch()
    {
        if (Attack("RightPunch"))
        {
            LagonRightPunch = true;
        }
    }

    // The dead player attacks no more.
    bool Attack(string animation)
    {
        if (dead)
        {
            return false;
        }
        m_Animator.SetTrigger(animation);
        StartCoroutine(AttackOver());
        return true;
    }

    // An attack lasts about half a second.
    IEnumerator AttackOver()
    {
        yield return new WaitForSeconds(0.5f);
        LagonKick = false;
        LagonLeftPunch = false;
        LagonRightPunch = false;
    }

    public void die()
    {
        dead = true;
        m_Animator.SetTrigger("Dead");
    }
}
