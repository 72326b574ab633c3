/*
 * Runs a three-reel, three-row slot machine with a coin balance kept in PlayerPrefs. Start loads
 * the balance, rolls the symbols and colors the nine cells. OnStart accepts a spin only when the
 * reels rest below 1.08 and the balance covers the stake, and it turns PanelColider's collider off
 * to mark the spin as under way. Each frame, Update lights matching lines. Once all three reel
 * objects are below their marker objects, Update settles the spin: it moves the reels back, rolls
 * nine new symbols, charges the stake, shows the sprites, pays five lines and saves. OnRate and
 * the ad handlers only change Rate and Money, which that settle step reads.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class GameControll : MonoBehaviour {

	/// <summary>
	/// Clip[0] is played for a lit winning line and Clip[1] when a spin is accepted, so the array
	/// needs at least two entries.
	/// </summary>
	public AudioClip[] Clip;

	/// <summary>
	/// The cell images use the same numbering as the Ran fields. imageN shows the sprite for RanN,
	/// and cell PanelXY belongs to index (X-1)*3+Y, so Panel23 pairs with image6 and Ran6.
	/// </summary>
	public Image image1;
	public Image image2;
	public Image image3;
	public Image image4;
	public Image image5;
	public Image image6;
	public Image image7;
	public Image image8;
	public Image image9;

	/// <summary>
	/// Cell backgrounds, where the first digit is the reel and the second is the row. Their colors
	/// switch between colorStart and colorLines to mark winning lines.
	/// </summary>
	public GameObject Panel11;
	public GameObject Panel12;
	public GameObject Panel13;
	public GameObject Panel21;
	public GameObject Panel22;
	public GameObject Panel23;
	public GameObject Panel31;
	public GameObject Panel32;
	public GameObject Panel33;
	/// <summary>
	/// Symbol sprites by value: a cell whose Ran value is n shows sprite Imagen, and that same n
	/// sets the payout multiplier 10*n.
	/// </summary>
	public Sprite  Image1;
	public Sprite  Image2;
	public Sprite  Image3;
	public Sprite  Image4;
	public Sprite  Image5;
	public Sprite  Image6;
	public Sprite  Image7;
	public Sprite  Image8;
	public Sprite  Image9;
	
	/// <summary>
	/// The symbol in each cell, from 1 to 9 after any roll. The values are stored as float but
	/// always hold whole numbers, so the == tests against integer literals are exact.
	/// </summary>
	float Ran1; 
	float Ran2; 
	float Ran3; 
	float Ran4; 
	float Ran5; 
	float Ran6; 
	float Ran7; 
	float Ran8; 
	float Ran9;

	/// <summary>
	/// The coin balance. It is loaded from and saved to the "savescore" key, so any Inspector value
	/// is replaced in Start.
	/// </summary>
	public int Money;
	/// <summary>
	/// colorLines marks cells on a winning line, and colorStart is the base color restored when a
	/// spin settles.
	/// </summary>
	public Color colorLines = new Color (255,255,255);
	public Color colorStart = new Color(0,0,255);
	/// <summary>
	/// The stake per spin, from 10 to 100 in steps of 10. It is charged and used in the payout when
	/// the spin settles, not when it is accepted.
	/// </summary>
	int Rate;
	/// <summary>
	/// The divisor of every payout, also shown in textLines. It is set to 5 in Start and not
	/// changed anywhere in this class.
	/// </summary>
	int Line;

	/// <summary>
	/// The three moving reel objects. Their y positions decide whether a spin may start (below
	/// 1.08) and when it settles (below the transform11, transform22 and transform33 markers).
	/// </summary>
	public GameObject Panel1;
	public GameObject Panel2;
	public GameObject Panel3;
	/// <summary>
	/// Start positions the reels are moved back to when a spin settles.
	/// </summary>
	public GameObject transform1;
	public GameObject transform2;
	public GameObject transform3;
	/// <summary>
	/// Settle thresholds: the spin settles only when every reel is below its own marker, not just
	/// one reel.
	/// </summary>
	public GameObject transform11;
	public GameObject transform22;
	public GameObject transform33;
	/// <summary>
	/// Its BoxCollider2D doubles as the spin-in-progress flag. OnStart turns it off, the settle
	/// step turns it back on, and OnRate acts only while it is on.
	/// </summary>
	public GameObject PanelColider;

	public Text textMoney;
	public Text textBeet;
	public Text textLines;

	/// <summary>
	/// Counts accepted spins for the ad bonus. Because it is static, the count is kept across
	/// instances for the whole run of the app.
	/// </summary>
	static int advcount = 0;

	AudioSource source;

	public GameObject PanelInfo;

	// Use this for initialization
	void Start () {
		// The info panel starts hidden and is shown only by OnInfo.
		PanelInfo.SetActive (false);
		
		if (Money < 10) {
			Money = 0;
		}

		// The ad service is set up only where it is supported. On other platforms,
		// Advertisement.IsReady is what stops OnStart and OnAds from showing ads.
		if (Advertisement.isSupported) {
			Advertisement.Initialize("YOUR_GAME_ID", false);
		}
		else {
			Debug.Log("Platform is not supported");
		}

		Rate = 10;
		Line = 5;

		// GetInt returns 0 when the key has never been saved, so a first run starts with no coins
		// and cannot spin until ads add some.
		Money = PlayerPrefs.GetInt ("savescore");
	
		// Clips are assigned just before each Play, so the source must not start or repeat a clip
		// by itself.
		source = GetComponent<AudioSource> ();
		source.playOnAwake = false;
		source.loop = false;

		// The int overload of Random.Range excludes its upper bound, so each cell gets a whole
		// number from 1 to 9.
		Ran1 = Random.Range (1, 10);
		Ran2 = Random.Range (1, 10);
		Ran3 = Random.Range (1, 10);
		Ran4 = Random.Range (1, 10);
		Ran5 = Random.Range (1, 10);
		Ran6 = Random.Range (1, 10);
		Ran7 = Random.Range (1, 10);
		Ran8 = Random.Range (1, 10);
		Ran9 = Random.Range (1, 10);
		// The middle reel's cells start at 0, which no symbol has, so no line of three matches and
		// nothing is lit or played before the first spin.
		Ran4 = Ran5 = Ran6 = 0;

		// Every cell starts in the base color until a matching line is lit.
		Panel11.GetComponent <Image>().color = colorStart;
		Panel12.GetComponent <Image>().color = colorStart;
		Panel13.GetComponent <Image>().color = colorStart;
		Panel21.GetComponent <Image>().color = colorStart;
		Panel22.GetComponent <Image>().color = colorStart;
		Panel23.GetComponent <Image>().color = colorStart;
		Panel31.GetComponent <Image>().color = colorStart;
		Panel32.GetComponent <Image>().color = colorStart;
		Panel33.GetComponent <Image>().color = colorStart;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Any mouse-button press closes the info panel opened by OnInfo.
		if (Input.GetMouseButtonDown (0)) {
			PanelInfo.SetActive(false);
		}

		#region Line 1
		// Each line block runs every frame while its match holds and the reels rest below 1.08. It
		// repaints the three cells each time but starts Clip[0] only when nothing is playing.
		if (Ran1 == Ran4 && Ran1 == Ran7) {
			if (Panel1.transform.position.y < 1.08) {
				if (Panel2.transform.position.y < 1.08) {
					if (Panel3.transform.position.y < 1.08) {
						Panel11.GetComponent <Image>().color = colorLines;
						Panel21.GetComponent <Image>().color = colorLines;
						Panel31.GetComponent <Image>().color = colorLines;
						if (!source.isPlaying) {
							source.clip = Clip[0];
							source.Play ();
						}
					}
				}
			}
		}
		#endregion

		#region Line 2
		if (Ran2 == Ran5 && Ran2 == Ran8) {
			if (Panel1.transform.position.y < 1.08) {
				if (Panel2.transform.position.y < 1.08) {
					if (Panel3.transform.position.y < 1.08) {
						Panel12.GetComponent <Image>().color = colorLines;
						Panel22.GetComponent <Image>().color = colorLines;
						Panel32.GetComponent <Image>().color = colorLines;
						if (!source.isPlaying) {
							source.clip = Clip[0];
							source.Play ();
						}
					}
				}
			}
		}
		#endregion

		#region Line 3
		if (Ran3 == Ran6 && Ran3 == Ran9) {
			if (Panel1.transform.position.y < 1.08) {
				if (Panel2.transform.position.y < 1.08) {
					if (Panel3.transform.position.y < 1.08) {
						Panel13.GetComponent <Image>().color = colorLines;
						Panel23.GetComponent <Image>().color = colorLines;
						Panel33.GetComponent <Image>().color = colorLines;
						if (!source.isPlaying) {
							source.clip = Clip[0];
							source.Play ();
						}
					}
				}
			}
		}
		#endregion

		#region Line 4
		// This diagonal runs from the bottom cell of reel 1, through the center, to the top cell
		// of reel 3 (Ran3, Ran5, Ran7). The next block covers the other diagonal (Ran1, Ran5,
		// Ran9).
		if (Ran3 == Ran5 && Ran3 == Ran7) {
			if (Panel1.transform.position.y < 1.08) {
				if (Panel2.transform.position.y < 1.08) {
					if (Panel3.transform.position.y < 1.08) {
						Panel13.GetComponent <Image>().color = colorLines;
						Panel22.GetComponent <Image>().color = colorLines;
						Panel31.GetComponent <Image>().color = colorLines;
						if (!source.isPlaying) {
							source.clip = Clip[0];
							source.Play ();
						}
					}
				}
			}
		}
		#endregion

		#region Line 5
		if (Ran1 == Ran5 && Ran1 == Ran9) {
			if (Panel1.transform.position.y < 1.08) {
				if (Panel2.transform.position.y < 1.08) {
					if (Panel3.transform.position.y < 1.08) {
						Panel11.GetComponent <Image>().color = colorLines;
						Panel22.GetComponent <Image>().color = colorLines;
						Panel33.GetComponent <Image>().color = colorLines;
						if (!source.isPlaying) {
							source.clip = Clip[0];
							source.Play ();
						}
					}
				}
			}
		}
		#endregion

		// The labels are refreshed every frame, so changes to Money and Rate from the button
		// handlers show up on the next frame.
		textMoney.text = Money.ToString();
		textBeet.text = Rate.ToString();
		textLines.text = Line.ToString();

		// The spin settles only once all three reels have passed below their markers. Moving them
		// back to transform1, transform2 and transform3 below is what keeps this block from
		// repeating on the next frame.
		if (Panel1.transform.position.y < transform11.transform.position.y) {
			if (Panel2.transform.position.y < transform22.transform.position.y) {
				if (Panel3.transform.position.y < transform33.transform.position.y) {
					
				
		
		// Turning the collider back on ends the spin, so OnRate can change the stake again.
		PanelColider.GetComponent<BoxCollider2D> ().enabled = true;

		// Clearing the clip drops the spin sound's clip from the source.
		source.clip = null;
		Panel1.transform.position = transform1.transform.position;
		Panel2.transform.position = transform2.transform.position;
		Panel3.transform.position = transform3.transform.position;

		#region Save and start change random
		// The new symbols are drawn first, and the sprites and payouts below are all derived from
		// them in this same pass.
		Ran1 = Random.Range (1, 10);
		Ran2 = Random.Range (1, 10);
		Ran3 = Random.Range (1, 10);
		Ran4 = Random.Range (1, 10);
		Ran5 = Random.Range (1, 10);
		Ran6 = Random.Range (1, 10);
		Ran7 = Random.Range (1, 10);
		Ran8 = Random.Range (1, 10);
		Ran9 = Random.Range (1, 10);

		// The stake is charged at settle time. OnStart only let the spin start when Money was at
		// least Rate, and Rate cannot change during a spin, so this subtraction on its own does
		// not take the balance below zero.
		Money = Money - Rate;

		// Every cell goes back to the base color. Lines matched by the new symbols are lit again
		// by the line blocks on later frames.
		Panel11.GetComponent <Image>().color = colorStart;
		Panel12.GetComponent <Image>().color = colorStart;
		Panel13.GetComponent <Image>().color = colorStart;
		Panel21.GetComponent <Image>().color = colorStart;
		Panel22.GetComponent <Image>().color = colorStart;
		Panel23.GetComponent <Image>().color = colorStart;
		Panel31.GetComponent <Image>().color = colorStart;
		Panel32.GetComponent <Image>().color = colorStart;
		Panel33.GetComponent <Image>().color = colorStart;
		#endregion

		#region Change images

		#region Line 1
		// Exactly one branch matches for each cell, because every Ran value is a whole number from
		// 1 to 9 at this point.
		if (Ran1 == 1) {
			image1.sprite = Image1;
		}
		if (Ran1 == 2) {
			image1.sprite = Image2;
		}
		if (Ran1 == 3) {
			image1.sprite = Image3;
		}
		if (Ran1 == 4) {
			image1.sprite = Image4;
		}
		if (Ran1 == 5) {
			image1.sprite = Image5;
		}
		if (Ran1 == 6) {
			image1.sprite = Image6;
		}
		if (Ran1 == 7) {
			image1.sprite = Image7;
		}
		if (Ran1 == 8) {
			image1.sprite = Image8;
		}
		if (Ran1 == 9) {
			image1.sprite = Image9;
		}

		if (Ran4 == 1) {
			image4.sprite = Image1;
		}
		if (Ran4 == 2) {
			image4.sprite = Image2;
		}
		if (Ran4 == 3) {
			image4.sprite = Image3;
		}
		if (Ran4 == 4) {
			image4.sprite = Image4;
		}
		if (Ran4 == 5) {
			image4.sprite = Image5;
		}
		if (Ran4 == 6) {
			image4.sprite = Image6;
		}
		if (Ran4 == 7) {
			image4.sprite = Image7;
		}
		if (Ran4 == 8) {
			image4.sprite = Image8;
		}
		if (Ran4 == 9) {
			image4.sprite = Image9;
		}

		if (Ran7 == 1) {
			image7.sprite = Image1;
		}
		if (Ran7 == 2) {
			image7.sprite = Image2;
		}
		if (Ran7 == 3) {
			image7.sprite = Image3;
		}
		if (Ran7 == 4) {
			image7.sprite = Image4;
		}
		if (Ran7 == 5) {
			image7.sprite = Image5;
		}
		if (Ran7 == 6) {
			image7.sprite = Image6;
		}
		if (Ran7 == 7) {
			image7.sprite = Image7;
		}
		if (Ran7 == 8) {
			image7.sprite = Image8;
		}
		if (Ran7 == 9) {
			image7.sprite = Image9;
		}
		#endregion
		#region Line 2
		if (Ran2 == 1) {
			image2.sprite = Image1;
		}
		if (Ran2 == 2) {
			image2.sprite = Image2;
		}
		if (Ran2 == 3) {
			image2.sprite = Image3;
		}
		if (Ran2 == 4) {
			image2.sprite = Image4;
		}
		if (Ran2 == 5) {
			image2.sprite = Image5;
		}
		if (Ran2 == 6) {
			image2.sprite = Image6;
		}
		if (Ran2 == 7) {
			image2.sprite = Image7;
		}
		if (Ran2 == 8) {
			image2.sprite = Image8;
		}
		if (Ran2 == 9) {
			image2.sprite = Image9;
		}

		if (Ran5 == 1) {
			image5.sprite = Image1;
		}
		if (Ran5 == 2) {
			image5.sprite = Image2;
		}
		if (Ran5 == 3) {
			image5.sprite = Image3;
		}
		if (Ran5 == 4) {
			image5.sprite = Image4;
		}
		if (Ran5 == 5) {
			image5.sprite = Image5;
		}
		if (Ran5 == 6) {
			image5.sprite = Image6;
		}
		if (Ran5 == 7) {
			image5.sprite = Image7;
		}
		if (Ran5 == 8) {
			image5.sprite = Image8;
		}
		if (Ran5 == 9) {
			image5.sprite = Image9;
		}

		if (Ran8 == 1) {
			image8.sprite = Image1;
		}
		if (Ran8 == 2) {
			image8.sprite = Image2;
		}
		if (Ran8 == 3) {
			image8.sprite = Image3;
		}
		if (Ran8 == 4) {
			image8.sprite = Image4;
		}
		if (Ran8 == 5) {
			image8.sprite = Image5;
		}
		if (Ran8 == 6) {
			image8.sprite = Image6;
		}
		if (Ran8 == 7) {
			image8.sprite = Image7;
		}
		if (Ran8 == 8) {
			image8.sprite = Image8;
		}
		if (Ran8 == 9) {
			image8.sprite = Image9;
		}
		#endregion
		#region Line 3
		if (Ran3 == 1) {
			image3.sprite = Image1;
		}
		if (Ran3 == 2) {
			image3.sprite = Image2;
		}
		if (Ran3 == 3) {
			image3.sprite = Image3;
		}
		if (Ran3 == 4) {
			image3.sprite = Image4;
		}
		if (Ran3 == 5) {
			image3.sprite = Image5;
		}
		if (Ran3 == 6) {
			image3.sprite = Image6;
		}
		if (Ran3 == 7) {
			image3.sprite = Image7;
		}
		if (Ran3 == 8) {
			image3.sprite = Image8;
		}
		if (Ran3 == 9) {
			image3.sprite = Image9;
		}

		if (Ran6 == 1) {
			image6.sprite = Image1;
		}
		if (Ran6 == 2) {
			image6.sprite = Image2;
		}
		if (Ran6 == 3) {
			image6.sprite = Image3;
		}
		if (Ran6 == 4) {
			image6.sprite = Image4;
		}
		if (Ran6 == 5) {
			image6.sprite = Image5;
		}
		if (Ran6 == 6) {
			image6.sprite = Image6;
		}
		if (Ran6 == 7) {
			image6.sprite = Image7;
		}
		if (Ran6 == 8) {
			image6.sprite = Image8;
		}
		if (Ran6 == 9) {
			image6.sprite = Image9;
		}

		if (Ran9 == 1) {
			image9.sprite = Image1;
		}
		if (Ran9 == 2) {
			image9.sprite = Image2;
		}
		if (Ran9 == 3) {
			image9.sprite = Image3;
		}
		if (Ran9 == 4) {
			image9.sprite = Image4;
		}
		if (Ran9 == 5) {
			image9.sprite = Image5;
		}
		if (Ran9 == 6) {
			image9.sprite = Image6;
		}
		if (Ran9 == 7) {
			image9.sprite = Image7;
		}
		if (Ran9 == 8) {
			image9.sprite = Image8;
		}
		if (Ran9 == 9) {
			image9.sprite = Image9;
		}
		#endregion

		#endregion

		#region Win
		#region Line 1
		// Each payout needs three equal values on a line. The sprite tests always agree with the
		// Ran tests because the sprites were assigned from those same values just above. Lines are
		// checked one by one and their payouts add up, so a single spin can pay on several lines.
		// For example, three 7s on this row at Rate 30 add 70*30/5 = 420.
		if (Ran1 == 1 && Ran4 == 1 && Ran7 == 1 && image1.sprite == Image1 && image4.sprite == Image1 && image7.sprite == Image1) {
			// Line stays 5 in this class, so the division never sees zero. Rate stays a multiple
			// of 10, so the division is exact.
			Money = Money + 10 * Rate /Line;
		}
		if (Ran1 == 2 && Ran4 == 2 && Ran7 == 2 && image1.sprite == Image2 && image4.sprite == Image2 && image7.sprite == Image2) {
			Money = Money + 20 * Rate /Line;
		}
		if (Ran1 == 3 && Ran4 == 3 && Ran7 == 3 && image1.sprite == Image3 && image4.sprite == Image3 && image7.sprite == Image3) {
			Money = Money + 30 * Rate /Line;
		}
		if (Ran1 == 4 && Ran4 == 4 && Ran7 == 4 && image1.sprite == Image4 && image4.sprite == Image4 && image7.sprite == Image4) {
			Money = Money + 40 * Rate /Line;
		}
		if (Ran1 == 5 && Ran4 == 5 && Ran7 == 5 && image1.sprite == Image5 && image4.sprite == Image5 && image7.sprite == Image5) {
			Money = Money + 50 * Rate /Line;
		}
		if (Ran1 == 6 && Ran4 == 6 && Ran7 == 6 && image1.sprite == Image6 && image4.sprite == Image6 && image7.sprite == Image6) {
			Money = Money + 60 * Rate /Line;
		}
		if (Ran1 == 7 && Ran4 == 7 && Ran7 == 7 && image1.sprite == Image7 && image4.sprite == Image7 && image7.sprite == Image7) {
			Money = Money + 70 * Rate /Line;
		}
		if (Ran1 == 8 && Ran4 == 8 && Ran7 == 8 && image1.sprite == Image8 && image4.sprite == Image8 && image7.sprite == Image8) {
			Money = Money + 80 * Rate /Line;
		}
		if (Ran1 == 9 && Ran4 == 9 && Ran7 == 9 && image1.sprite == Image9 && image4.sprite == Image9 && image7.sprite == Image9) {
			Money = Money + 90 * Rate /Line;
		}
		#endregion
		#region Line 2
		if (Ran2 == 1 && Ran5 == 1 && Ran8 == 1 && image2.sprite == Image1 && image5.sprite == Image1 && image8.sprite == Image1) {
			Money = Money + 10 * Rate /Line;
		}
		if (Ran2 == 2 && Ran5 == 2 && Ran8 == 2 && image2.sprite == Image2 && image5.sprite == Image2 && image8.sprite == Image2) {
			Money = Money + 20 * Rate /Line;
		}
		if (Ran2 == 3 && Ran5 == 3 && Ran8 == 3 && image2.sprite == Image3 && image5.sprite == Image3 && image8.sprite == Image3) {
			Money = Money + 30 * Rate /Line;
		}
		if (Ran2 == 4 && Ran5 == 4 && Ran8 == 4 && image2.sprite == Image4 && image5.sprite == Image4 && image8.sprite == Image4) {
			Money = Money + 40 * Rate /Line;
		}
		if (Ran2 == 5 && Ran5 == 5 && Ran8 == 5 && image2.sprite == Image5 && image5.sprite == Image5 && image8.sprite == Image5) {
			Money = Money + 50 * Rate /Line;
		}
		if (Ran2 == 6 && Ran5 == 6 && Ran8 == 6 && image2.sprite == Image6 && image5.sprite == Image6 && image8.sprite == Image6) {
			Money = Money + 60 * Rate /Line;
		}
		if (Ran2 == 7 && Ran5 == 7 && Ran8 == 7 && image2.sprite == Image7 && image5.sprite == Image7 && image8.sprite == Image7) {
			Money = Money + 70 * Rate /Line;
		}
		if (Ran2 == 8 && Ran5 == 8 && Ran8 == 8 && image2.sprite == Image8 && image5.sprite == Image8 && image8.sprite == Image8) {
			Money = Money + 80 * Rate /Line;
		}
		if (Ran2 == 9 && Ran5 == 9 && Ran8 == 9 && image2.sprite == Image9 && image5.sprite == Image9 && image8.sprite == Image9) {
			Money = Money + 90 * Rate /Line;
		}
		#endregion
		#region Line 3
		if (Ran3 == 1 && Ran6 == 1 && Ran9 == 1 && image3.sprite == Image1 && image6.sprite == Image1 && image9.sprite == Image1) {
			Money = Money + 10 * Rate /Line;
		}
		if (Ran3 == 2 && Ran6 == 2 && Ran9 == 2 && image3.sprite == Image2 && image6.sprite == Image2 && image9.sprite == Image2) {
			Money = Money + 20 * Rate /Line;
		}
		if (Ran3 == 3 && Ran6 == 3 && Ran9 == 3 && image3.sprite == Image3 && image6.sprite == Image3 && image9.sprite == Image3) {
			Money = Money + 30 * Rate /Line;
		}
		if (Ran3 == 4 && Ran6 == 4 && Ran9 == 4 && image3.sprite == Image4 && image6.sprite == Image4 && image9.sprite == Image4) {
			Money = Money + 40 * Rate /Line;
		}
		if (Ran3 == 5 && Ran6 == 5 && Ran9 == 5 && image3.sprite == Image5 && image6.sprite == Image5 && image9.sprite == Image5) {
			Money = Money + 50 * Rate /Line;
		}
		if (Ran3 == 6 && Ran6 == 6 && Ran9 == 6 && image3.sprite == Image6 && image6.sprite == Image6 && image9.sprite == Image6) {
			Money = Money + 60 * Rate /Line;
		}
		if (Ran3 == 7 && Ran6 == 7 && Ran9 == 7 && image3.sprite == Image7 && image6.sprite == Image7 && image9.sprite == Image7) {
			Money = Money + 70 * Rate /Line;
		}
		if (Ran3 == 8 && Ran6 == 8 && Ran9 == 8 && image3.sprite == Image8 && image6.sprite == Image8 && image9.sprite == Image8) {
			Money = Money + 80 * Rate /Line;
		}
		if (Ran3 == 9 && Ran6 == 9 && Ran9 == 9 && image3.sprite == Image9 && image6.sprite == Image9 && image9.sprite == Image9) {
			Money = Money + 90 * Rate /Line;
		}
		#endregion
		#region Line 4
		// The center cell Ran5 is on row 2 and on both diagonals, so a spin that fills the grid
		// with one symbol pays five times.
		if (Ran1 == 1 && Ran5 == 1 && Ran9 == 1 && image1.sprite == Image1 && image5.sprite == Image1 && image9.sprite == Image1) {
			Money = Money + 10 * Rate /Line;
		}
		if (Ran1 == 2 && Ran5 == 2 && Ran9 == 2 && image1.sprite == Image2 && image5.sprite == Image2 && image9.sprite == Image2) {
			Money = Money + 20 * Rate /Line;
		}
		if (Ran1 == 3 && Ran5 == 3 && Ran9 == 3 && image1.sprite == Image3 && image5.sprite == Image3 && image9.sprite == Image3) {
			Money = Money + 30 * Rate /Line;
		}
		if (Ran1 == 4 && Ran5 == 4 && Ran9 == 4 && image1.sprite == Image4 && image5.sprite == Image4 && image9.sprite == Image4) {
			Money = Money + 40 * Rate /Line;
		}
		if (Ran1 == 5 && Ran5 == 5 && Ran9 == 5 && image1.sprite == Image5 && image5.sprite == Image5 && image9.sprite == Image5) {
			Money = Money + 50 * Rate /Line;
		}
		if (Ran1 == 6 && Ran5 == 6 && Ran9 == 6 && image1.sprite == Image6 && image5.sprite == Image6 && image9.sprite == Image6) {
			Money = Money + 60 * Rate /Line;
		}
		if (Ran1 == 7 && Ran5 == 7 && Ran9 == 7 && image1.sprite == Image7 && image5.sprite == Image7 && image9.sprite == Image7) {
			Money = Money + 70 * Rate /Line;
		}
		if (Ran1 == 8 && Ran5 == 8 && Ran9 == 8 && image1.sprite == Image8 && image5.sprite == Image8 && image9.sprite == Image8) {
			Money = Money + 80 * Rate /Line;
		}
		if (Ran1 == 9 && Ran5 == 9 && Ran9 == 9 && image1.sprite == Image9 && image5.sprite == Image9 && image9.sprite == Image9) {
			Money = Money + 90 * Rate /Line;
		}
		#endregion
		#region Line 5
		if (Ran3 == 1 && Ran5 == 1 && Ran7 == 1 && image3.sprite == Image1 && image5.sprite == Image1 && image7.sprite == Image1) {
			Money = Money + 10 * Rate /Line;
		}
		if (Ran3 == 2 && Ran5 == 2 && Ran7 == 2 && image3.sprite == Image2 && image5.sprite == Image2 && image7.sprite == Image2) {
			Money = Money + 20 * Rate /Line;
		}
		if (Ran3 == 3 && Ran5 == 3 && Ran7 == 3 && image3.sprite == Image3 && image5.sprite == Image3 && image7.sprite == Image3) {
			Money = Money + 30 * Rate /Line;
		}
		if (Ran3 == 4 && Ran5 == 4 && Ran7 == 4 && image3.sprite == Image4 && image5.sprite == Image4 && image7.sprite == Image4) {
			Money = Money + 40 * Rate /Line;
		}
		if (Ran3 == 5 && Ran5 == 5 && Ran7 == 5 && image3.sprite == Image5 && image5.sprite == Image5 && image7.sprite == Image5) {
			Money = Money + 50 * Rate /Line;
		}
		if (Ran3 == 6 && Ran5 == 6 && Ran7 == 6 && image3.sprite == Image6 && image5.sprite == Image6 && image7.sprite == Image6) {
			Money = Money + 60 * Rate /Line;
		}
		if (Ran3 == 7 && Ran5 == 7 && Ran7 == 7 && image3.sprite == Image7 && image5.sprite == Image7 && image7.sprite == Image7) {
			Money = Money + 70 * Rate /Line;
		}
		if (Ran3 == 8 && Ran5 == 8 && Ran7 == 8 && image3.sprite == Image8 && image5.sprite == Image8 && image7.sprite == Image8) {
			Money = Money + 80 * Rate /Line;
		}
		if (Ran3 == 9 && Ran5 == 9 && Ran7 == 9 && image3.sprite == Image9 && image5.sprite == Image9 && image7.sprite == Image9) {
			Money = Money + 90 * Rate /Line;
		}
		#endregion
		#endregion

		// The balance is saved after this spin's stake and payout are applied, so storage holds
		// the balance shown.
		PlayerPrefs.SetInt ("savescore", Money);
		// Save writes the stored preferences out to disk right away.
		PlayerPrefs.Save ();
				}
			}
		}
	}
	
	/// <summary>
	/// Only Rate changes here, and the new stake is first used when the next spin settles.
	/// </summary>
	public void OnRate () {
		// The stake steps up by 10 on each press and wraps from 100 back to 10. It always stays
		// within 10..100 in steps of 10. While a spin is under way the collider is off and the
		// stake stays, so the spin is settled at the stake it was accepted with.
		if (PanelColider.GetComponent <BoxCollider2D>().enabled) {
			Rate = Rate + 10;
			if (Rate > 100) {
				Rate = 10;
			}
		}
	}
	
	/// <summary>
	/// The reels must rest below 1.08 before a new spin is accepted, which is the same position
	/// test that lets the line blocks light.
	/// </summary>
	public void OnStart () {
		if (Panel1.transform.position.y < 1.08) {
			if (Panel2.transform.position.y < 1.08) {
				if (Panel3.transform.position.y < 1.08) {
					// This means Money must be at least Rate. For example, Money 10 and Rate 10
					// passes because 10 > 9, while Money 9 is rejected.
					if (Money > Rate - 1) {
						// Only accepted spins are counted, so presses refused for low funds do not
						// move the ad cycle forward.
						advcount++;
							// An ad is offered only on every tenth accepted spin. If no ad is
							// ready on that spin, nothing is shown until the count reaches the
							// next multiple of 10. The 50-coin bonus is added before the stake is
							// charged at settle time.
							if (Advertisement.IsReady () && advcount % 10 == 0) {
		     					Advertisement.Show ();
								Money = Money + 50;
							}


						// Turning the collider off marks the spin as under way: OnRate stops
						// changing the stake until the settle step in Update turns it back on.
						PanelColider.GetComponent <BoxCollider2D>().enabled = false;
						// The spin sound does not cut off a clip that is already playing.
						if (!source.isPlaying) {
							source.clip = Clip[1];
							source.Play ();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The panel stays open until the next mouse-button press is seen in Update.
	/// </summary>
	public void OnInfo () {
		PanelInfo.SetActive (true);
	}

	/// <summary>
	/// The 100-coin bonus changes only the in-memory balance. It is written to PlayerPrefs when the
	/// next spin settles and the balance is saved.
	/// </summary>
	public void OnAds () {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			Money = Money + 100;
		}
	}
}
