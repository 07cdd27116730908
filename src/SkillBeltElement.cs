/*
 * Shows a skill rank badge as one of several belt tiers and animates changes in skill. The
 * animation scales the badge up, slides out a slip showing the approaching belt boundary, counts
 * the number up, swings a tail, swaps the belt, plays splats and scales back down.
 * OnValidateComponent finds child elements by path, and words in the GameObject name ("Wide",
 * "Left") decide which parts exist. SetSkillAnimated either applies a value at once or starts the
 * AnimateSkillChange coroutine, whose handle blocks further requests until it ends. ResetAnimation
 * aborts that coroutine and restores scale, belt 0 and music volume.
 */
using System.Collections;
using UnityEngine;

public class SkillBeltElement : ValidatableGUIElement {
    [SerializeField]
    private Color[] beltTextColors = new Color[TIER_COUNT];

    /// <summary>
    /// Static initializers run before any instance exists, so the instance arrays below are sized
    /// by BeltInfo.BeltCount.
    /// </summary>
    private static int TIER_COUNT = BeltInfo.BeltCount;

    private Transform[] belts = new Transform[TIER_COUNT];

    /// <summary>
    /// Maps progress 0..1 to the blend between old and new skill for the counting number;
    /// AnimateValue falls back to a plain lerp if it is null.
    /// </summary>
    public AnimationCurve numberAnimation = AnimationCurve.Linear(0, 0, 1, 1);
    public AnimationCurve scaleAnimation = AnimationCurve.Linear(0, 0, 1, 1);

    private tk2dTextMesh rankText;
    private tk2dTextMesh rankTextNumber;
    private tk2dTextMesh romanNumeralText;
    private tk2dTextMesh nameText;
    private tk2dTextMesh nextBeltText;

    private tk2dSpriteAnimator[] tailAnimators = new tk2dSpriteAnimator[TIER_COUNT];
    private tk2dSpriteAnimator[] tailShadowAnimators = new tk2dSpriteAnimator[TIER_COUNT];

    private SplatEffect[] splatEffects = new SplatEffect[3];

    private Animation skillSlideOutAnimation;

    /// <summary>
    /// Read from the object name on every access: a "Wide" variant shows a name text in place of
    /// rank text and number, and has no slip, splats or tail.
    /// </summary>
    private bool replaceSkillLevelWithName{ get { return transform.name.Contains("Wide"); } }
    private bool doesNotHaveSlip { get { return transform.name.Contains("Left") || replaceSkillLevelWithName; } }
    private bool hasSplatEffect { get { return !replaceSkillLevelWithName; } }
    private bool hasTailAnimation { get { return !replaceSkillLevelWithName; } }


    /// <summary>
    /// Parts that a variant lacks are set to null, and the flag properties above guard every later
    /// use of them.
    /// </summary>
    protected override void OnValidateComponent(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        //skill slip
        skillSlideOutAnimation = doesNotHaveSlip ? null : GetElement<Animation>("*/SlideOut");
        nextBeltText = doesNotHaveSlip ? null : GetElement<tk2dTextMesh>("*/SlideOutText");

        //skill rank text
        rankText = replaceSkillLevelWithName ? null : GetElement<tk2dTextMesh>("RankText");
        rankTextNumber = replaceSkillLevelWithName ? null : GetElement<tk2dTextMesh>("TextRankNumber");
        romanNumeralText = GetElement<tk2dTextMesh>("RomanNumeralText");
        nameText = replaceSkillLevelWithName ? GetElement<tk2dTextMesh>("Name") : null;


        for (int i = 0; i < TIER_COUNT; i++)
        {
            var beltName = "*/Belt (" + i + ")";

            belts[i] = GetElement<Transform>(beltName);
            tailShadowAnimators[i] = hasTailAnimation ? GetElement<tk2dSpriteAnimator>(beltName + "/TailShadow") : null;
            tailAnimators[i] = hasTailAnimation ? GetElement<tk2dSpriteAnimator>(beltName + "/Tail") : null;
        }

        if (hasSplatEffect)
        {
            // Looks up SplatEffect0 to SplatEffect2, matching the fixed array of three.
            for (int i = 0; i < 3; ++i)
            {
                splatEffects[i] = GetElement<SplatEffect>("*/SplatEffect"+i);
            }
        }
    }

    /// <summary>
    /// -1 means no belt shown yet, so the first SetBelt call always applies, even SetBelt(0).
    /// </summary>
    private int currentBelt = -1;

    public void ResetAnimation()
    {
        // musicFade starts at 0, so the first reset also fades the menu music back up.
        if (musicFade != 1)
        {
            AudioInterface.FadeChannel("MenuMusic", musicFade = 1, 0.1f);
        }

        // Stopping everything also ends a detached PlaySplatEffect; clearing the handle lets
        // SetSkillAnimated start a new animation.
        StopAllCoroutines();
        coroutine = null;

        SetSize(1);
        SetBelt(0);
    }

    private void SetBelt(int beltIndex)
    {
        // Repeating the current belt is a no-op, so colors and numeral are only applied on a
        // change.
        if (beltIndex == currentBelt)
            return;
        

        // Leaves exactly the chosen belt object active.
        for (int i = 0; i < belts.Length; i++)
            belts[i].gameObject.SetActive(beltIndex == i);


        if (replaceSkillLevelWithName)
        {
            nameText.color = beltTextColors[beltIndex];
        }
        else
        {
            rankText.color = beltTextColors[beltIndex];
            rankTextNumber.color = beltTextColors[beltIndex];
        }

        romanNumeralText.color = beltTextColors[beltIndex];
        romanNumeralText.text = BeltInfo.GetRomanNumeral(beltIndex);

        currentBelt = beltIndex;
    }

    public void SetSkillAnimated(bool enableText, int oldSkill, int newSkill, int maxBelt)
    {
        // -1 counts as no skill; while an animation runs the call is dropped, not queued.
        if (newSkill == -1 || coroutine != null)
            return;

        // An unchanged skill is shown immediately with the slip hidden.
        if (oldSkill == newSkill)
        {
            HideSlip();
            SetSkillText(newSkill, enableText);
            SetBelt(BeltInfo.GetBelt(newSkill));
        }
        else
        {
            coroutine = StartCoroutine(AnimateSkillChange(oldSkill, newSkill, maxBelt, enableText));
        }
    }

    /// <summary>
    /// Counts the rank number from old to new over duration seconds, playing a click each time the
    /// shown integer changes; a "Wide" variant skips it. Example: duration 3 at 60 fps is about 180
    /// frames.
    /// </summary>
    IEnumerator AnimateSkillText(int oldSkill, int newSkill, float duration)
    {
        if (replaceSkillLevelWithName)
            yield break;
        var counter = 0f;
        while (counter < 1f)
        {
            counter += Time.deltaTime / duration;
            string oldText = rankTextNumber.text;
            string newText = Mathf.FloorToInt(AnimateValue(numberAnimation, oldSkill, newSkill, counter)).ToString();
            if (oldText != newText)
            {
                rankTextNumber.text = newText;
                AudioInterface.PlaySound("gui_Button");
            }

            yield return null;
        }
        // counter can overshoot 1, so the last value is set at exactly t = 1.
        rankTextNumber.text = Mathf.FloorToInt(AnimateValue(numberAnimation, oldSkill, newSkill, 1f)).ToString();
    }

    private void FadeMusic(float volume)
    {
        // Records the requested volume so ResetAnimation knows whether to restore it.
        AudioInterface.FadeChannel("MenuMusic", musicFade = volume, 0.8f);
    }

    /// <summary>
    /// Full sequence lasts roughly 8 seconds (1 + 0.2 + 0.4 + 3 + 0.2 + 1.5 + 0.2 + 0.5 + 1); each
    /// yielded routine finishes before the next step.
    /// </summary>
    IEnumerator AnimateSkillChange(int oldSkill, int newSkill, int maxBelt, bool enableText)
    {
        FadeMusic(0);
        yield return new WaitForSeconds(1);

        AudioInterface.PlaySound("gui_Swish");
        yield return AnimateScaleChange(1f, 1.5f, 0.2f);

        if (!doesNotHaveSlip)
            nextBeltText.text = BeltInfo.GetApproachingBeltBoundry(oldSkill, newSkill).ToString();
        ShowSlip();

        yield return new WaitForSeconds(0.4f);

        yield return AnimateSkillText(oldSkill, newSkill, 3f);
        yield return PlayTailAnimation();

        var newBelt = BeltInfo.GetBelt(newSkill);
        var oldBelt = BeltInfo.GetBelt(oldSkill);
        // Dropping to a lower belt always shows; rising shows only up to maxBelt. Example: old
        // belt 1, new belt 3, maxBelt 2 leaves belt 1 visible.
        if (newBelt < oldBelt || newBelt <= maxBelt)
            SetBelt(newBelt);

        yield return new WaitForSeconds(1.5f);
        HideSlip();
        yield return new WaitForSeconds(0.2f);

        // Started separately so the splat runs alongside the shrink rather than before it.
        StartCoroutine(PlaySplatEffect(0.15f));

        AudioInterface.PlaySound("gui_RoundResultFanfare");
        yield return AnimateScaleChange(1.5f, 1f, 0.5f);

        yield return new WaitForSeconds(1.0f);
        FadeMusic(1);

        // The handle is cleared first so IsAnimating reports false.
        coroutine = null;
        StopAllCoroutines();
    }

    void HideSlip()
    {
        if (doesNotHaveSlip)
            return;

        // Plays the slide-out clip backwards from its current clamped point; ClampForever holds
        // the end pose.
        var anim = skillSlideOutAnimation[skillSlideOutAnimation.clip.name];
        skillSlideOutAnimation.wrapMode = WrapMode.ClampForever;
        anim.normalizedTime = Mathf.Clamp01(anim.normalizedTime);
        anim.enabled = true;
        anim.speed = -1;
        anim.weight = 1f;
    }

    void ShowSlip()
    {
        if (doesNotHaveSlip)
            return;

        // Same setup as HideSlip but plays forward.
        var anim = skillSlideOutAnimation[skillSlideOutAnimation.clip.name];
        anim.normalizedTime = Mathf.Clamp01(anim.normalizedTime);
        skillSlideOutAnimation.wrapMode = WrapMode.ClampForever;
        anim.speed = 1f;
        anim.weight = 1f;
        anim.enabled = true;
    }

    IEnumerator PlayTailAnimation()
    {
        if (hasTailAnimation)
        {
            // Uses currentBelt, which during AnimateSkillChange is still the old belt because
            // SetBelt runs afterwards.
            if (tailShadowAnimators[currentBelt] != null)
                tailShadowAnimators[currentBelt].StopAndResetFrame();
            if (tailAnimators[currentBelt] != null)
                tailAnimators[currentBelt].StopAndResetFrame();

            if (tailShadowAnimators[currentBelt] != null)
                tailShadowAnimators[currentBelt].PlayFromFrame("TailShadowAnimation", 0);
            if (tailAnimators[currentBelt] != null)
                tailAnimators[currentBelt].PlayFromFrame("TailAnimation", 0);

            AudioInterface.PlaySound("fx_Swing");

            yield return new WaitForSeconds(0.2f);
        }
    }

    IEnumerator PlaySplatEffect(float delayedStart)
    {
        if (!hasSplatEffect)
            yield break;
        yield return new WaitForSeconds(delayedStart);
        foreach (var splatEffect in splatEffects)
        {
            // Only splats active in the hierarchy play.
            if (splatEffect.gameObject.activeInHierarchy)
                splatEffect.PlayEffect();
        }
    }

    /// <summary>
    /// Same timing scheme as AnimateSkillText, driven by scaleAnimation.
    /// </summary>
    IEnumerator AnimateScaleChange(float startSize, float endSize, float duration)
    {
        var counter = 0f;
        while (counter < 1f)
        {
            counter += Time.deltaTime / duration;
            SetSize(AnimateValue(scaleAnimation, startSize, endSize, counter));
            yield return null;
        }
        SetSize(AnimateValue(scaleAnimation, startSize, endSize, 1f));
    }

    float SetSize(float size)
    {
        transform.localScale = Vector3.one * size;
        return size;
    }

    public bool IsAnimating()
    {
        return coroutine != null;
    }

    /// <summary>
    /// Example: start 1, end 1.5, linear curve at t 0.5 gives 1.25.
    /// </summary>
    static float AnimateValue(AnimationCurve curve, float start, float end, float t)
    {
        if (curve == null)
            return Mathf.Lerp(start, end, t);

        return Mathf.Lerp(start, end, curve.Evaluate(t));
    }

    void SetSkillText(int newSkill, bool enableText)
    {
        // Does nothing for a "Wide" variant, which has no rank text.
        if (!replaceSkillLevelWithName)
        {
            rankText.gameObject.SetActive(enableText);
            rankTextNumber.gameObject.SetActive(enableText);

            if (enableText)
                rankTextNumber.text = newSkill.ToString();
        }
    }

    /// <summary>
    /// Non-null only while AnimateSkillChange is running.
    /// </summary>
    Coroutine coroutine;
    public float musicFade = 0;
}
