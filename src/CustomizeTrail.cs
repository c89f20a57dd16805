/*
 * Maps a trail number onto one of sixty inspector-assigned materials and hands it to the
 * RacecarTrail component on the same GameObject. Callers pass the number to DisplayNumber, which
 * first looks up the RacecarTrail and then tests the number against each constant from 0 to 59 in
 * turn, forwarding the matching material to ChangeTrailMaterial. Start separately copies
 * CustomizeCharacter2.playerInt into the static textureNum.
 */
using UnityEngine;

public class CustomizeTrail : MonoBehaviour {

	/// <summary>
	/// Field suffixes match the numbers DisplayNumber accepts: mat00 is used for 0 and mat59 for
	/// 59; a slot left unassigned in the inspector is forwarded as null.
	/// </summary>
	public Material mat00;
	public Material mat01;
	public Material mat02;
	public Material mat03;
	public Material mat04;
	public Material mat05;
	public Material mat06;
	public Material mat07;
	public Material mat08;
	public Material mat09;
	
	public Material mat10;
	public Material mat11;
	public Material mat12;
	public Material mat13;
	public Material mat14;
	public Material mat15;
	public Material mat16;
	public Material mat17;
	public Material mat18;
	public Material mat19;
	
	public Material mat20;
	public Material mat21;
	public Material mat22;
	public Material mat23;
	public Material mat24;
	public Material mat25;
	public Material mat26;
	public Material mat27;
	public Material mat28;
	public Material mat29;
	
	public Material mat30;
	public Material mat31;
	public Material mat32;
	public Material mat33;
	public Material mat34;
	public Material mat35;
	public Material mat36;
	public Material mat37;
	public Material mat38;
	public Material mat39;
	
	public Material mat40;
	public Material mat41;
	public Material mat42;
	public Material mat43;
	public Material mat44;
	public Material mat45;
	public Material mat46;
	public Material mat47;
	public Material mat48;
	public Material mat49;
	
	public Material mat50;
	public Material mat51;
	public Material mat52;
	public Material mat53;
	public Material mat54;
	public Material mat55;
	public Material mat56;
	public Material mat57;
	public Material mat58;
	public Material mat59;
	
	/// <summary>
	/// Static, so one value is shared by every CustomizeTrail instance and the last Start to run
	/// decides it; CustomizeCharacter2.playerInt must already hold the wanted value by then.
	/// </summary>
	public static int textureNum;
	/// <summary>
	/// Filled only by initPlayer; it stays null until DisplayNumber runs, and stays null if the
	/// GameObject has no RacecarTrail.
	/// </summary>
	private RacecarTrail matChanger;
	
	// Use this for initialization
	void Start () {
		
		// Read once here, so later changes to playerInt are not reflected in textureNum.
		textureNum = CustomizeCharacter2.playerInt;
	}
	
	private void initPlayer()
	{
		// Fetched on every DisplayNumber call rather than in Start, so the component is found even
		// when DisplayNumber is called before this object's Start has run.
		matChanger = GetComponent<RacecarTrail>();
	}
	
	// change trail material
	public void DisplayNumber(int texNum)
	{
		// Has to come before any ChangeTrailMaterial call below, because matChanger is not set
		// anywhere else.
		initPlayer();
		
		// Each block pairs one number with the material whose two-digit suffix equals it,
		// zero-padded below ten.
		if(texNum == 0)
		{
			matChanger.ChangeTrailMaterial(mat00);
		}
		
		if(texNum == 1)
		{
			matChanger.ChangeTrailMaterial(mat01);
		}
		
		if(texNum == 2)
		{
			matChanger.ChangeTrailMaterial(mat02);
		}
		
		if(texNum == 3)
		{
			matChanger.ChangeTrailMaterial(mat03);
		}
		
		if(texNum == 4)
		{
			matChanger.ChangeTrailMaterial(mat04);
		}
		
		if(texNum == 5)
		{
			matChanger.ChangeTrailMaterial(mat05);
		}
		
		if(texNum == 6)
		{
			matChanger.ChangeTrailMaterial(mat06);
		}
		
		if(texNum == 7)
		{
			matChanger.ChangeTrailMaterial(mat07);
		}
		
		if(texNum == 8)
		{
			matChanger.ChangeTrailMaterial(mat08);
		}
		
		if(texNum == 9)
		{
			matChanger.ChangeTrailMaterial(mat09);
		}
		
		// From 10 upward the suffix is simply the number, for example 10 selects mat10.
		if(texNum == 10)
		{
			matChanger.ChangeTrailMaterial(mat10);
		}
		
		if(texNum == 11)
		{
			matChanger.ChangeTrailMaterial(mat11);
		}
		
		if(texNum == 12)
		{
			matChanger.ChangeTrailMaterial(mat12);
		}
		
		if(texNum == 13)
		{
			matChanger.ChangeTrailMaterial(mat13);
		}
		
		if(texNum == 14)
		{
			matChanger.ChangeTrailMaterial(mat14);
		}
		
		if(texNum == 15)
		{
			matChanger.ChangeTrailMaterial(mat15);
		}
		
		if(texNum == 16)
		{
			matChanger.ChangeTrailMaterial(mat16);
		}
		
		if(texNum == 17)
		{
			matChanger.ChangeTrailMaterial(mat17);
		}
		
		if(texNum == 18)
		{
			matChanger.ChangeTrailMaterial(mat18);
		}
		
		if(texNum == 19)
		{
			matChanger.ChangeTrailMaterial(mat19);
		}
		
		if(texNum == 20)
		{
			matChanger.ChangeTrailMaterial(mat20);
		}
		
		if(texNum == 21)
		{
			matChanger.ChangeTrailMaterial(mat21);
		}
		
		if(texNum == 22)
		{
			matChanger.ChangeTrailMaterial(mat22);
		}
		
		if(texNum == 23)
		{
			matChanger.ChangeTrailMaterial(mat23);
		}
		
		if(texNum == 24)
		{
			matChanger.ChangeTrailMaterial(mat24);
		}
		
		if(texNum == 25)
		{
			matChanger.ChangeTrailMaterial(mat25);
		}
		
		if(texNum == 26)
		{
			matChanger.ChangeTrailMaterial(mat26);
		}
		
		if(texNum == 27)
		{
			matChanger.ChangeTrailMaterial(mat27);
		}
		
		if(texNum == 28)
		{
			matChanger.ChangeTrailMaterial(mat28);
		}
		
		if(texNum == 29)
		{
			matChanger.ChangeTrailMaterial(mat29);
		}
		
		if(texNum == 30)
		{
			matChanger.ChangeTrailMaterial(mat30);
		}
		
		if(texNum == 31)
		{
			matChanger.ChangeTrailMaterial(mat31);
		}
		
		if(texNum == 32)
		{
			matChanger.ChangeTrailMaterial(mat32);
		}
		
		if(texNum == 33)
		{
			matChanger.ChangeTrailMaterial(mat33);
		}
		
		if(texNum == 34)
		{
			matChanger.ChangeTrailMaterial(mat34);
		}
		
		if(texNum == 35)
		{
			matChanger.ChangeTrailMaterial(mat35);
		}
		
		if(texNum == 36)
		{
			matChanger.ChangeTrailMaterial(mat36);
		}
		
		if(texNum == 37)
		{
			matChanger.ChangeTrailMaterial(mat37);
		}
		
		if(texNum == 38)
		{
			matChanger.ChangeTrailMaterial(mat38);
		}
		
		if(texNum == 39)
		{
			matChanger.ChangeTrailMaterial(mat39);
		}
		
		if(texNum == 40)
		{
			matChanger.ChangeTrailMaterial(mat40);
		}
		
		if(texNum == 41)
		{
			matChanger.ChangeTrailMaterial(mat41);
		}
		
		if(texNum == 42)
		{
			matChanger.ChangeTrailMaterial(mat42);
		}
		
		if(texNum == 43)
		{
			matChanger.ChangeTrailMaterial(mat43);
		}
		
		if(texNum == 44)
		{
			matChanger.ChangeTrailMaterial(mat44);
		}
		
		if(texNum == 45)
		{
			matChanger.ChangeTrailMaterial(mat45);
		}
		
		if(texNum == 46)
		{
			matChanger.ChangeTrailMaterial(mat46);
		}
		
		if(texNum == 47)
		{
			matChanger.ChangeTrailMaterial(mat47);
		}
		
		if(texNum == 48)
		{
			matChanger.ChangeTrailMaterial(mat48);
		}
		
		if(texNum == 49)
		{
			matChanger.ChangeTrailMaterial(mat49);
		}
		
		if(texNum == 50)
		{
			matChanger.ChangeTrailMaterial(mat50);
		}
		
		if(texNum == 51)
		{
			matChanger.ChangeTrailMaterial(mat51);
		}
		
		if(texNum == 52)
		{
			matChanger.ChangeTrailMaterial(mat52);
		}
		
		if(texNum == 53)
		{
			matChanger.ChangeTrailMaterial(mat53);
		}
		
		if(texNum == 54)
		{
			matChanger.ChangeTrailMaterial(mat54);
		}
		
		if(texNum == 55)
		{
			matChanger.ChangeTrailMaterial(mat55);
		}
		
		if(texNum == 47)
		{
			matChanger.ChangeTrailMaterial(mat47);
		}
		
		if(texNum == 56)
		{
			matChanger.ChangeTrailMaterial(mat56);
		}
		
		if(texNum == 57)
		{
			matChanger.ChangeTrailMaterial(mat57);
		}
		
		if(texNum == 58)
		{
			matChanger.ChangeTrailMaterial(mat58);
		}
		
		// 59 is the highest number handled, matching the last material field.
		if(texNum == 59)
		{
			matChanger.ChangeTrailMaterial(mat59);
		}
	}
}
