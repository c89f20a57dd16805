/*
 * Checks the name typed into the main menu's input field against a list of offensive words, and
 * saves it to PlayerPrefs only when none appears. The field is capped at 15 characters on start.
 * SetPlayerName calls HasBadWords, then either shows a red rejection message in txt, or clears the
 * message and stores the name under "Player Name", the key DisplayName reads to show it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;


/// <summary>
/// Controls the main UI elements on the main menu.
/// </summary>
public class UIController : MonoBehaviour {
	public static bool canUseName = false;

	private string playerName;
	public InputField mainInputField;
	private List<string> badwords;

	public Text txt;

	void Start () {
		// This is set in Start so the limit applies before the player can type, and the field
		// itself cuts off longer input.
		mainInputField.characterLimit = 15;
	}

	/// <summary>
	/// Returns true if any listed phrase appears anywhere in the input. The pattern has no anchors
	/// or word boundaries, so a phrase inside a longer word also counts.
	/// </summary>
	public bool HasBadWords(string inputWords)
	{
		// The list is all lowercase, so lowering the input first makes the check ignore case, and
		// capital letters in the input still match.
		string words = inputWords.ToLower();

		// The pattern is compiled again on every call. Each phrase is literal text, and a phrase
		// with spaces matches only input with the same spacing, so several phrases appear both
		// with and without spaces.
		Regex r = new Regex("(2g1c|2 girls 1 cup|acrotomophilia|alabama hot pocket|alaskan pipeline|anal|anilingus|anus|apeshit|arsehole|ass|asshole|assmunch|auto erotic|autoerotic|babeland|baby batter|baby juice|ball gag|ball gravy|ball kicking|ball licking|ball sack|ball sucking|bangbros|bareback|barely legal|barenaked|bastard|bastardo|bastinado|bbw|bdsm|beaner|beaners|beaver cleaver|beaver lips|bestiality|big black|big breasts|big knockers|big tits|bimbos|birdlock|bitch|bitches|black cock|blonde action|blonde on blonde action|blowjob|blow job|blow your load|blue waffle|blumpkin|bollocks|bondage|boner|boob|boobs|booty call|brown showers|brunette action|bukkake|bulldyke|bullet vibe|bullshit|bung hole|bunghole|busty|butt|buttcheeks|butthole|camel toe|camgirl|camslut|camwhore|carpet muncher|carpetmuncher|chocolate rosebuds|circlejerk|cleveland steamer|clit|clitoris|clover clamps|clusterfuck|cock|cocks|coprolagnia|coprophilia|cornhole|coon|coons|creampie|cum|cumming|cunnilingus|cunt|darkie|date rape|daterape|deep throat|deepthroat|dendrophilia|dick|dildo|dingleberry|dingleberries|dirty pillows|dirty sanchez|doggie style|doggiestyle|doggy style|doggystyle|dog style|dolcett|domination|dominatrix|dommes|donkey punch|double dong|double penetration|dp action|dry hump|dvda|eat my ass|ecchi|ejaculation|erotic|erotism|escort|eunuch|faggot|fecal|felch|fellatio|feltch|female squirting|femdom|figging|fingerbang|fingering|fisting|foot fetish|footjob|frotting|fuck|fuck buttons|fuckin|fucking|fucktards|fudge packer|fudgepacker|futanari|gang bang|gay sex|genitals|giant cock|girl on|girl on top|girls gone wild|goatcx|goatse|god damn|gokkun|golden shower|goodpoop|goo girl|goregasm|grope|group sex|g - spot|guro|hand job|handjob|hard core|hardcore|hentai|homoerotic|honkey|hooker|hot carl|hot chick|how to kill|how to murder|huge fat|humping|incest|intercourse|jack off|jail bait|jailbait|jelly donut|jerk off|jigaboo|jiggaboo|jiggerboo|jizz|juggs|kike|kinbaku|kinkster|kinky|knobbing|leather restraint|leather straight jacket|lemon party|lolita|lovemaking|make me come|male squirting|masturbate|menage a trois|milf|missionary position|motherfucker|mound of venus|mr hands|muff diver|muffdiving|nambla|nawashi|negro|neonazi|nigga|nigger|nig nog|nimphomania|nipple|nipples|nsfw images|nude|nudity|nympho|nymphomania|octopussy|omorashi|one cup two girls|one guy one jar|orgasm|orgy|paedophile|paki|panties|panty|pedobear|pedophile|pegging|penis|phone sex|piece of shit|pissing|piss pig|pisspig|playboy|pleasure chest|pole smoker|ponyplay|poof|poon|poontang|punany|poop chute|poopchute|porn|porno|pornography|prince albert piercing|pthc|pubes|pussy|queaf|queef|quim|raghead|raging boner|rape|raping|rapist|rectum|reverse cowgirl|rimjob|rimming|rosy palm|rosy palm and her 5 sisters|rusty trombone|sadism|santorum|scat|schlong|scissoring|semen|sex|sexo|sexy|shaved beaver|shaved pussy|shemale|shibari|shit|shitblimp|shitty|shota|shrimping|skeet|slanteye|slut|s & m|smut|snatch|snowballing|sodomize|sodomy|spic|splooge|splooge moose|spooge|spread legs|spunk|strap on|strapon|strappado|strip club|style doggy|suck|sucks|suicide girls|sultry women|swastika|swinger|tainted love|taste my|tea bagging|threesome|throating|tied up|tight white|tit|tits|titties|titty|tongue in a|topless|tosser|towelhead|tranny|tribadism|tub girl|tubgirl|tushy|twat|twink|twinkie|two girls one cup|undressing|upskirt|urethra play|urophilia|vagina|venus mound|vibrator|violet wand|vorarephilia|voyeur|vulva|wank|wetback|wet dream|white power|wrapping men|wrinkled starfish|xx|xxx|yaoi|yellow showers|yiffy|zoophilia|kassanity|tits|fag)");
		return r.IsMatch (words);
	}

	/// <summary>
	/// A rejected name leaves the previously saved name unchanged. An accepted name overwrites it
	/// at once and is saved exactly as typed, with no trimming.
	/// </summary>
	public void SetPlayerName (string value)
	{
		if (HasBadWords (value)) {
			canUseName = true;
			txt.text = "Name unacceptable - try again";
			txt.color = Color.red;
		} else {
			// Clearing the text removes any earlier rejection message. The red color stays set,
			// but there is no text to show it.
			txt.text = string.Empty;
			canUseName = false;
			playerName = value;
			PlayerPrefs.SetString("Player Name", playerName);
		}
	}
}
