/*
 * Drives a carousel of 60 character skins, indexed 0 through 59, with wrap-around left and right
 * buttons. The current index lives in the static skinNumber, along with the static flags canPlay
 * and changedSomething, so other code can read them without a reference to this component. Awake
 * loads the saved index from PlayerPrefs. Each button press plays its animation, moves the index,
 * and then calls SkinsButton. SkinsButton applies the look through CustomizeCharacter, decides
 * canPlay, toggles the lock overlay and picks the caption through UnlockNumber. Only skins 1 to 5
 * are gated by PlayerPrefs unlock keys; every other handled index is always playable.
 */
using UnityEngine;

/// <summary>
/// The Animation, GameObject and CustomizeTrail2 fields are public, so they are expected to be
/// assigned in the Inspector; the shown code never assigns them.
/// </summary>
public class CharacterSelectScript : MonoBehaviour
{
    //ANIMATIONS
    public Animation leftButtonAnim;
    public Animation rightButtonAnim;

    /// <summary>
    /// Played with no clip name, so this Animation plays its default clip on every step in either
    /// direction.
    /// </summary>
    public Animation changeCharAnim;

    //GM
    public static bool changedSomething;

    //CHARACTERS

    public static int skinNumber;

    /// <summary>
    /// After SkinsButton has run on the new index, both step methods call DisplayNumber on this, so
    /// it always sees the updated static skinNumber.
    /// </summary>
    public CustomizeTrail2 character;

    //UNLOCKED
    public GameObject UNLOCKgameObject;
    /// <summary>
    /// SkinsButton fetches a CustomizeCharacter component from this object on every call. If the
    /// component is missing, GetComponent returns null and the following method call throws.
    /// </summary>
    public GameObject MAINCHARACTERgameObject;
    /// <summary>
    /// Like the character object, this one is searched on each call, here for an UnlockNumber
    /// component whose methods set the caption for the selected skin.
    /// </summary>
    public GameObject TEXTgameObject;

    /// <summary>
    /// True for every handled index except a locked skin from 1 to 5. Because it is static, its
    /// value persists until Awake or SkinsButton writes it again.
    /// </summary>
    public static bool canPlay = false;


    //CONTROLS
    public GameObject control01;
    public GameObject control02;
    public GameObject control03;

    public GameObject PCcontrol01;
    public GameObject PCcontrol02;

    /// <summary>
    /// Steps forward through the 60 skins, wrapping from the last back to the first.
    /// </summary>
    public void RightButton()
    {
        rightButtonAnim.Play("rightButtonAnim");

        changedSomething = true;

        // The wrap is done by subtracting 60 before the shared increment below. For example, 59 -
        // 60 = -1, then -1 + 1 = 0.
        if (skinNumber == 59)
        {
            skinNumber -= 60;
        }

        // For any other value this is a plain step, e.g. 5 becomes 6, which moves from the last
        // gated skin to the first free one.
        skinNumber++;

        // The index must already be updated at this point, because SkinsButton and DisplayNumber
        // both read the static skinNumber and not a parameter.
        changeCharAnim.Play();
        SkinsButton();
        character.DisplayNumber();

    }


    /// <summary>
    /// Mirror of RightButton: steps backward and wraps from the first skin to the last.
    /// </summary>
    public void LeftButton()
    {
        leftButtonAnim.Play("leftButtonAnim");
        changedSomething = true;

        // Adding 60 before the shared decrement wraps the index. For example, 0 + 60 = 60, then 60
        // - 1 = 59.
        if (skinNumber == 0)
        {
            skinNumber += 60;
        }

        skinNumber--;

        changeCharAnim.Play();
        SkinsButton();
        character.DisplayNumber();

    }

    /// <summary>
    /// Static fields keep their values across scene loads, so Awake resets both flags before
    /// restoring the saved index. The index is read from PlayerPrefs but never written back by this
    /// class.
    /// </summary>
    private void Awake()
    {
        changedSomething = false;
        // canPlay is set true before SkinsButton runs. If the stored index matches no branch, the
        // flag stays true and nothing else on screen changes.
        canPlay = true;

        // PlayerPrefs.GetInt returns 0 when the key is absent, so the first run starts on skin 0.
        // The stored value is used as read, without clamping to 0 to 59.
        skinNumber = PlayerPrefs.GetInt("character");
        SkinsButton();
    }


    /// <summary>
    /// Applies the current skinNumber to the scene through a run of separate if blocks. Nothing
    /// inside the blocks changes skinNumber, so at most one block runs per call, and an index
    /// outside 0 to 59 runs none. Each block calls ChangeCharacter, sets canPlay and the overlay,
    /// and sets one caption.
    /// </summary>
    public void SkinsButton()
    {
        //CHECK IF THE CHARACTER IS UNLOCKED OR NOT

        // ------------------------------

        if (skinNumber == 0)
        {
            // Skin 0 is always playable and shows no caption.
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();
        }

        // ------------------------------

        if (skinNumber == 1)
        {

            // The look is applied before the unlock check, so a locked skin is still previewed
            // while the overlay and caption mark it as unavailable.
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();

            // Skin 1 is gated by the key Unlock5, not Unlock1. Because GetInt returns 0 for a
            // missing key, the skin stays locked until that key holds exactly 1; any other stored
            // value also counts as locked.
            if (PlayerPrefs.GetInt("Unlock5") == 1)
            {
                canPlay = true;
                UNLOCKgameObject.SetActive(false);
                TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

            }

            else
            {
                // This is the locked path: the skin cannot be played, the overlay is shown, and
                // the caption method paired with the same key number (05) explains the
                // requirement.
                canPlay = false;
                UNLOCKgameObject.SetActive(true);
                TEXTgameObject.GetComponent<UnlockNumber>().Customize05();
            }
        }


        // ------------------------------

        if (skinNumber == 2)
        {

            // Skins 2 to 5 use keys shifted down by one: skin 2 uses Unlock1, skin 3 Unlock2, skin
            // 4 Unlock3 and skin 5 Unlock4, each with its matching Customize caption.
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();

            if (PlayerPrefs.GetInt("Unlock1") == 1)
            {
                canPlay = true;
                UNLOCKgameObject.SetActive(false);
                TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

            }

            else
            {
                // If Unlock1 is not 1, this skin is blocked and shows the Customize01 caption.
                canPlay = false;
                UNLOCKgameObject.SetActive(true);
                TEXTgameObject.GetComponent<UnlockNumber>().Customize01();
            }
        }

        // ------------------------------

        if (skinNumber == 3)
        {

            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();

            // Same pattern as skin 2, with the key number and caption number one higher: Unlock2
            // and Customize02.
            if (PlayerPrefs.GetInt("Unlock2") == 1)
            {
                canPlay = true;
                UNLOCKgameObject.SetActive(false);
                TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

            }

            else
            {
                canPlay = false;
                UNLOCKgameObject.SetActive(true);
                TEXTgameObject.GetComponent<UnlockNumber>().Customize02();
            }
        }


        // ------------------------------

        if (skinNumber == 4)
        {
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();

            // Skin 4 reads Unlock3 and falls back to the Customize03 caption.
            if (PlayerPrefs.GetInt("Unlock3") == 1)
            {
                canPlay = true;
                UNLOCKgameObject.SetActive(false);
                TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

            }

            else
            {
                canPlay = false;
                UNLOCKgameObject.SetActive(true);
                TEXTgameObject.GetComponent<UnlockNumber>().Customize03();
            }
        }

        // ------------------------------

        if (skinNumber == 5)
        {
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();

            // Skin 5 is the last gated skin; it reads Unlock4 and falls back to Customize04.
            if (PlayerPrefs.GetInt("Unlock4") == 1)
            {
                canPlay = true;
                UNLOCKgameObject.SetActive(false);
                TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

            }

            else
            {
                canPlay = false;
                UNLOCKgameObject.SetActive(true);
                TEXTgameObject.GetComponent<UnlockNumber>().Customize04();
            }

        }




        // ------------------------------

        if (skinNumber == 6)
        {
            // From skin 6 onward no PlayerPrefs key is checked. Every one of these skins sets
            // canPlay true and hides the overlay.
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // For skins 6 to 27, the YouTuber caption number is skinNumber - 5. For example, skin
            // 6 gives 01 and skin 27 gives 22 (27 - 5).
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber01();

        }

        // ------------------------------

        if (skinNumber == 7)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber02();

        }
        // ------------------------------

        if (skinNumber == 8)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber03();

        }

        // ------------------------------

        if (skinNumber == 9)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber04();

        }

        // ------------------------------

        if (skinNumber == 10)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber05();

        }

        // ------------------------------

        if (skinNumber == 11)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber06();

        }

        // ------------------------------

        if (skinNumber == 12)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 12 gives caption 07 (12 - 5), following the same offset.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber07();

        }

        // ------------------------------

        if (skinNumber == 13)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber08();

        }

        // ------------------------------

        if (skinNumber == 14)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber09();

        }

        // ------------------------------

        if (skinNumber == 15)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber10();

        }

        // ------------------------------

        if (skinNumber == 16)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber11();

        }
        // ------------------------------

        if (skinNumber == 17)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 17 gives caption 12, matching skinNumber - 5.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber12();

        }

        // ------------------------------

        if (skinNumber == 18)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber13();

        }

        // ------------------------------

        if (skinNumber == 19)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber14();

        }

        // ------------------------------

        if (skinNumber == 20)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber15();

        }

        // ------------------------------

        if (skinNumber == 21)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber16();

        }

        // ------------------------------

        if (skinNumber == 22)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 22 gives caption 17.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber17();

        }

        // ------------------------------

        if (skinNumber == 23)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber18();

        }

        // ------------------------------

        if (skinNumber == 24)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber19();

        }

        // ------------------------------

        if (skinNumber == 25)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber20();

        }
        // ------------------------------

        if (skinNumber == 26)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber21();

        }

        // ------------------------------

        if (skinNumber == 27)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 27 is the last skin with the minus-five offset, giving caption 22.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber22();

        }

        // ------------------------------

        if (skinNumber == 28)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skins 28 to 31 are playable but show no caption. The YouTuber numbering skips them,
            // which is why the offset changes after this run.
            TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

        }

        // ------------------------------

        if (skinNumber == 29)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 29 uses the same captionless block as skin 28.
            TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();
        }

        // ------------------------------

        if (skinNumber == 30)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

        }

        // ------------------------------

        if (skinNumber == 31)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 31 is the last captionless skin before the numbering resumes.
            TEXTgameObject.GetComponent<UnlockNumber>().TextNothing();

        }

        // ------------------------------

        if (skinNumber == 32)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // From skin 32 to 59 the caption number is skinNumber - 9, because four captionless
            // skins sit in between. For example, skin 32 gives caption 23.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber23();

        }

        // ------------------------------

        if (skinNumber == 33)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber24();

        }

        // ------------------------------

        if (skinNumber == 34)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber25();

        }

        // ------------------------------

        if (skinNumber == 35)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber26();

        }

        // ------------------------------

        if (skinNumber == 36)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber27();

        }

        // ------------------------------

        if (skinNumber == 37)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 37 gives caption 28 (37 - 9).
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber28();

        }

        // ------------------------------

        if (skinNumber == 38)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber29();

        }

        // ------------------------------

        if (skinNumber == 39)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber30();

        }
        // ------------------------------

        if (skinNumber == 40)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber31();

        }

        // ------------------------------

        if (skinNumber == 41)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber32();

        }

        // ------------------------------

        if (skinNumber == 42)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 42 gives caption 33.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber33();

        }

        // ------------------------------

        if (skinNumber == 43)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber34();

        }

        // ------------------------------

        if (skinNumber == 44)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber35();

        }

        // ------------------------------

        if (skinNumber == 45)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber36();

        }
        // ------------------------------

        if (skinNumber == 46)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber37();

        }

        // ------------------------------

        if (skinNumber == 47)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 47 gives caption 38.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber38();

        }

        // ------------------------------

        if (skinNumber == 48)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber39();

        }

        // ------------------------------

        if (skinNumber == 49)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber40();

        }
        // ------------------------------

        if (skinNumber == 50)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber41();

        }

        // ------------------------------

        if (skinNumber == 51)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber42();

        }

        // ------------------------------

        if (skinNumber == 52)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 52 gives caption 43.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber43();

        }

        // ------------------------------

        if (skinNumber == 53)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber44();

        }

        // ------------------------------

        if (skinNumber == 54)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber45();

        }

        // ------------------------------

        if (skinNumber == 55)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber46();

        }
        // ------------------------------

        if (skinNumber == 56)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber47();

        }

        // ------------------------------

        if (skinNumber == 57)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            // Skin 57 gives caption 48.
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber48();

        }

        // ------------------------------

        if (skinNumber == 58)
        {
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber49();

        }

        // ------------------------------

        if (skinNumber == 59)
        {
            // Skin 59 is the highest handled index and gives caption 50 (59 - 9). RightButton
            // wraps from here back to skin 0, and LeftButton wraps from skin 0 to here.
            canPlay = true;
            UNLOCKgameObject.SetActive(false);
            MAINCHARACTERgameObject.GetComponent<CustomizeCharacter>().ChangeCharacter();
            TEXTgameObject.GetComponent<UnlockNumber>().YouTuber50();

        }

    }
}
