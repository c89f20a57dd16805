/*
 * Shows how a locked customisation is unlocked, using one Text and one Image. Each public method
 * overwrites both with a fixed hint and a sprite, so whichever method ran last decides what is
 * shown. No method selects a hint by number; each one names its text and sprite directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockNumber : MonoBehaviour 
{
	/// <summary>
	/// Receives every hint string; each method below replaces its whole content.
	/// </summary>
	public Text txt;  
	private int unlockNum;
	/// <summary>
	/// Shows the icon for the unlocking action; it only ever takes one of the six sprite fields
	/// below.
	/// </summary>
	public Image img;
	public Sprite sprite00;
	public Sprite sprite01;
	public Sprite sprite02;
	public Sprite sprite03;
	public Sprite sprite04;
	public Sprite sprite05;

	/// <summary>
	/// Changes only the text, so the image keeps whatever sprite the previous call set.
	/// </summary>
	public void CantPlay ()
	{
		txt.text = "NOT UNLOCKED!";
	}

    /// <summary>
    /// Neutral state: empty text paired with sprite00.
    /// </summary>
    public void TextNothing()
    {
        txt.text = string.Empty;
		img.sprite = sprite00;
    }

    /// <summary>
    /// Customize01 to Customize05 pair their text with sprite01 to sprite05 one to one.
    /// </summary>
    public void Customize01()
    {
		txt.text = "Rate the Game";
		img.sprite = sprite01;
    }

    public void Customize02()
    {
		txt.text = "Share on Facebook";
		img.sprite = sprite02;
    }
    public void Customize03()
    {
		txt.text = "Share on Twitter";
		img.sprite = sprite03;
    }
    public void Customize04()
    {
		txt.text = "Post your highscore";
		img.sprite = sprite04;
    }
    public void Customize05()
    {
		// Sets the same sprite that every channel hint below reuses.
		txt.text = "Subscribe on YouTube";
		img.sprite = sprite05;
    }
	/// <summary>
	/// Every YouTuber method reuses sprite05 and differs only in the channel name shown, so
	/// changing sprite05 changes the icon for all fifty of them.
	/// </summary>
	public void YouTuber01()
	{
		txt.text = "(YouTuber) ArcadeGo";
		img.sprite = sprite05;
	}
	public void YouTuber02(){
		txt.text = "(YouTuber) Jacksepticeye";
		img.sprite = sprite05;
	}
	public void YouTuber03(){
		txt.text = "(YouTuber) MasterOv";
		img.sprite = sprite05;
	}
	public void YouTuber04(){
		txt.text = "(YouTuber) Jelly";
		img.sprite = sprite05;
	}
	public void YouTuber05(){
		txt.text = "(YouTuber) Markiplier";
		img.sprite = sprite05;
	}
	public void YouTuber06(){
		txt.text = "(YouTuber) Captain Sparklez";
		img.sprite = sprite05;
	}
	public void YouTuber07(){
		txt.text = "(YouTuber) Pewdiepie";
		img.sprite = sprite05;
	}
	public void YouTuber08(){
		txt.text = "(YouTuber) Guava Juice";
		img.sprite = sprite05;
	}
	public void YouTuber09(){
		txt.text = "(YouTuber) TheDiamondMinecart";
		img.sprite = sprite05;
	}
	public void YouTuber10(){
		txt.text = "(YouTuber) Kwebbelkop";
		img.sprite = sprite05;
	}
	public void YouTuber11(){
		txt.text = "(YouTuber) PopularMMOS";
		img.sprite = sprite05;
	}
	public void YouTuber12(){
		txt.text = "(YouTuber) Bodil40";
		img.sprite = sprite05;
	}
	public void YouTuber13(){
		txt.text = "(YouTuber) SQUEEZIE";
		img.sprite = sprite05;
	}
	public void YouTuber14(){
		txt.text = "(YouTuber) Slogoman";
		img.sprite = sprite05;
	}
	public void YouTuber15(){
		txt.text = "(YouTuber) FGTeeV";
		img.sprite = sprite05;
	}
	public void YouTuber16(){
		txt.text = "(YouTuber) FavijTV";
		img.sprite = sprite05;
	}
	public void YouTuber17(){
		txt.text = "(YouTuber) Pumba";
		img.sprite = sprite05;
	}
	public void YouTuber18(){
		txt.text = "(YouTuber) Target Engineer";
		img.sprite = sprite05;
	}
	public void YouTuber19(){
		txt.text = "(YouTuber) Vikkstar123";
		img.sprite = sprite05;
	}
	public void YouTuber20(){
		txt.text = "(YouTuber) TheGamingBeaver";
		img.sprite = sprite05;
	}
	public void YouTuber21(){
		txt.text = "(YouTuber) iHasCupquake";
		img.sprite = sprite05;
	}
	public void YouTuber22(){
		txt.text = "(YouTuber) SSundee (Ninety9Lives)";
		img.sprite = sprite05;
	}
	public void YouTuber23(){
		txt.text = "(YouTuber) Phonecats";
		img.sprite = sprite05;
	}
	public void YouTuber24(){
		txt.text = "(YouTuber) Simmy";
		img.sprite = sprite05;
	}
	public void YouTuber25(){
		txt.text = "(YouTuber) WillyRex";
		img.sprite = sprite05;
	}
	public void YouTuber26(){
		txt.text = "(YouTuber) Vegetta777";
		img.sprite = sprite05;
	}
	public void YouTuber27(){
		txt.text = "(YouTuber) Lex";
		img.sprite = sprite05;
	}
	public void YouTuber28(){
		txt.text = "(YouTuber) NDNG - Baturay";
		img.sprite = sprite05;
	}
	public void YouTuber29(){
		txt.text = "(YouTuber) BELGOTURK";
		img.sprite = sprite05;
	}
	public void YouTuber30(){
		txt.text = "(YouTuber) ToonFirst";
		img.sprite = sprite05;
	}
	public void YouTuber31(){
		txt.text = "(YouTuber) Jumbo";
		img.sprite = sprite05;
	}
	public void YouTuber32(){
		txt.text = "(YouTuber) XAM";
		img.sprite = sprite05;
	}
	public void YouTuber33(){
		txt.text = "(YouTuber) MattShea";
		img.sprite = sprite05;
	}
	public void YouTuber34(){
		txt.text = "(YouTuber) Hero";
		img.sprite = sprite05;
	}
	public void YouTuber35(){
		txt.text = "(YouTuber) LDShadowLady";
		img.sprite = sprite05;
	}
	public void YouTuber36(){
		txt.text = "(YouTuber) Mafil Extreme";
		img.sprite = sprite05;
	}
	public void YouTuber37(){
		txt.text = "(YouTuber) PUERMAN";
		img.sprite = sprite05;
	}
	public void YouTuber38(){
		txt.text = "(YouTuber) Joey Graceffa";
		img.sprite = sprite05;
	}
	public void YouTuber39(){
		txt.text = "(YouTuber) IHATEPINK";
		img.sprite = sprite05;
	}
	public void YouTuber40(){
		txt.text = "(YouTuber) Pink Sheep";
		img.sprite = sprite05;
	}
	public void YouTuber41(){
		txt.text = "(YouTuber) JuegaGerman";
		img.sprite = sprite05;
	}
	public void YouTuber42(){
		txt.text = "(YouTuber) Fernanfloo";
		img.sprite = sprite05;
	}
	public void YouTuber43(){
		txt.text = "(YouTuber) ElRubius";
		img.sprite = sprite05;
	}
	public void YouTuber44(){
		txt.text = "(YouTuber) eeOneGuy";
		img.sprite = sprite05;
	}
	public void YouTuber45(){
		txt.text = "(YouTuber) zbing z";
		img.sprite = sprite05;
	}
	public void YouTuber46(){
		txt.text = "(YouTuber) Annoying Orange";
		img.sprite = sprite05;
	}
	public void YouTuber47(){
		txt.text = "(YouTuber) FROST";
		img.sprite = sprite05;
	}
	public void YouTuber48(){
		txt.text = "(YouTuber) Kotilainen17";
		img.sprite = sprite05;
	}
	public void YouTuber49(){
		txt.text = "(YouTuber) NDNG - Enes Batur";
		img.sprite = sprite05;
	}
	/// <summary>
	/// Last of the channel hints. A new one needs its own method, because nothing here maps a
	/// number to a name.
	/// </summary>
	public void YouTuber50(){
		txt.text = "(YouTuber) PozzitifonShow";
		img.sprite = sprite05;
	}
}
