/*
 * Drives a zombie Animator through bool and integer parameters. A T-pose flag is held for 0.1 s
 * after Start, then idle begins. CallToPlayRealZombiesAnimator maps a type code to a named state,
 * and a coroutine sets that state's pose flags plus a random variant number for the Animator's
 * transitions to read.
 */
using UnityEngine;
using System.Collections;

public class RealZombieAnimationController : MonoBehaviour {
    Animator refAnimator;

    int _animationType =0;
    int _animationNumber=0;

    string _animationName = string.Empty;

    void Awake()
    {
        // Fetched in Awake so it is available before Start sets the T-pose flag.
        refAnimator = this.gameObject.GetComponent<Animator>();
    }

    void Start()
    {
        if (refAnimator != null)
        {
            refAnimator.SetBool("InTPose", true);
            AnimatorStateInfo currentAnimation = refAnimator.GetCurrentAnimatorStateInfo(0);
            float animationTimeValue = currentAnimation.normalizedTime % 1f;
        }
        
        // After 0.1 s the T-pose flag is cleared and the idle state begins.
        Invoke("ClearTPoseAndIdle", .1f);
    }

    void ClearTPoseAndIdle()
    {
        refAnimator.SetBool("InTPose", false);
        CancelInvoke("ClearTPoseAndIdle");
        CallToPlayRealZombiesAnimator(1);
    }

    /// <summary>
    /// The codes are 1 idle, 2 walk, 3 attack and 4 death; any other code starts nothing. Each call
    /// starts a new coroutine without stopping earlier ones.
    /// </summary>
    public void CallToPlayRealZombiesAnimator(int animationType)
    {
        _animationType = animationType;
        if(_animationType == 1)
        {
            StartCoroutine(PlayRealZombieAnimations("Idle"));
        }else if(_animationType == 2)
        {
            StartCoroutine(PlayRealZombieAnimations("WalkOrRun"));
        }
        else if (_animationType == 3)
        {
            StartCoroutine(PlayRealZombieAnimations("Attack"));
        }
        else if (_animationType == 4)
        {
            StartCoroutine(PlayRealZombieAnimations("Death"));
        }
    }
    
    IEnumerator PlayRealZombieAnimations(string animationName)
    {
        _animationName = animationName;

        if(_animationName == "Idle")
        {
            // Integer Random.Range excludes its upper bound, so the variant is 1, 2 or 3.
            _animationNumber = Random.Range(1, 4);
            // Only the idle flag is set here; the other pose flags keep whatever they held.
            refAnimator.SetBool("InIdlePos", true);
            refAnimator.SetInteger("IdleNumber", _animationNumber);
            yield return new WaitForSeconds(5.0f);
        }else if(_animationName == "WalkOrRun")
        {
            // Walking is fixed at variant 1, and the running flag is cleared.
            _animationNumber = 1;
            if(_animationNumber == 1)
            {
                refAnimator.SetBool("InIdlePos", false);
                refAnimator.SetBool("InWalkingPose", true);
                refAnimator.SetBool("InRunningPose", false);
                refAnimator.SetBool("InAttackingPose", false);
                refAnimator.SetBool("InDyingPose", false);
                refAnimator.SetInteger("WalkingOrRunning", _animationNumber);
                yield return new WaitForSeconds(1f);
            }
        }else if(_animationName == "Attack")
        {
            _animationNumber = Random.Range(1, 4);
            // Attack and death clear every other pose flag before raising their own, unlike idle.
            refAnimator.SetBool("InIdlePos", false);
            refAnimator.SetBool("InWalkingPose", false);
            refAnimator.SetBool("InRunningPose", false);
            refAnimator.SetBool("InAttackingPose", true);
            refAnimator.SetBool("InDyingPose", false);
            refAnimator.SetInteger("AttackingNumber", _animationNumber);
            yield return new WaitForSeconds(1f);
        }else if(_animationName == "Death")
        {
            _animationNumber = Random.Range(1, 4);
            refAnimator.SetBool("InIdlePos", false);
            refAnimator.SetBool("InWalkingPose", false);
            refAnimator.SetBool("InRunningPose", false);
            refAnimator.SetBool("InAttackingPose", false);
            refAnimator.SetBool("InDyingPose", true);
            refAnimator.SetInteger("DyingNumber", _animationNumber);
            yield return new WaitForSeconds(1f);
        }

    }
}
