/*
 * Runs a twelve-card reward draw. A click spends one of the draws counted by a TimeText component
 * and deals the twelve numbers 0 to 11 onto the cards in random order. It writes a reward label on
 * each card, but only the card at index i changes the shared Date component on the "Data" object.
 * The labels are in English or Chinese depending on NumberText. After dealing, the Date stats and
 * the remaining draw count are saved to Date.db through DBHelper, and SureButtondown later
 * restores the card buttons and hides the overlay and this panel.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Every GameObject field is public and is set from outside this class, for example in the Unity
/// Inspector. None is null-checked, so a missing reference fails as soon as the method that uses it
/// runs.
/// </summary>
public class Awards : MonoBehaviour {
    public GameObject SureButton;
    public GameObject ButtonX;
    /// <summary>
    /// The twelve card buttons. SureButtondown indexes 0 through 11 directly, so the array needs at
    /// least twelve elements or it throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] ButtonY;
    public GameObject TextX;
    /// <summary>
    /// One label per card. OnChoose writes to indices 0 through 11 in order, so slot n of this
    /// array shows the reward dealt to card n.
    /// </summary>
    public GameObject[] TextY;
    public GameObject Pitch;
    /// <summary>
    /// Twelve objects that SureButtondown switches off. Like ButtonY, it needs at least twelve
    /// entries.
    /// </summary>
    public GameObject[] PitchX;
    public GameObject SliderX;
    /// <summary>
    /// An overlay that OnChoose turns on once a board is dealt and SureButtondown turns off again.
    /// </summary>
    public GameObject touming;
    /// <summary>
    /// The card index whose reward is actually applied. Each of the twelve slots compares its own
    /// fixed index with i, so exactly one slot applies when i is 0 to 11. Any other value applies
    /// nothing, yet the draw is still spent and the stats are still saved.
    /// </summary>
    public int i;
    /// <summary>
    /// Holds the TimeText component whose i field counts the remaining draws. OnChoose reads it as
    /// a guard, decrements it and saves it.
    /// </summary>
    public GameObject AText;

    /// <summary>
    /// Its Text content selects the label language. Only the exact string "Number:" gives English
    /// labels.
    /// </summary>
    public GameObject NumberText;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Handles one draw. It deals a full permutation of 0..11, one number per card, and maps each
    /// number to a reward through the same five-way split. It applies the reward of card i, spends
    /// one draw and saves the results. Each later card redraws until its number differs from every
    /// earlier one, so no number repeats on a board.
    /// </summary>
    public void OnChoose()
    {
        // The click sound comes from a scene object found by the name "ButtonAudion" on every
        // call. If that object is absent, Find returns null and the next member access fails
        // before any game state changes.
        AudioSource Audio = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        Audio.PlayOneShot(Audio.clip);
        // With no draws left (i of 0 or less), the method ends after the sound: no cards are
        // dealt, nothing is shown and nothing is saved.
        if (AText.GetComponent<TimeText>().i>0)
        {
            Pitch.SetActive(true);
            SliderX.SetActive(true);
            // Random.Range with int arguments excludes the upper bound, so a is 0..11. The mapping
            // is: 0–6 gives Attack +1 (7 of 12 values), 7–8 gives +500 (2 values), 9 gives Attack
            // +5, 10 gives defense +5 and 11 gives +5 diamonds. For example, a = 8 falls past the
            // first test into a <= 8 and labels card 0 "+500".
            int a=Random.Range(0,12);
            if (a <= 6)
            {

                // The language test compares the whole label text exactly. Any other text,
                // including an empty one, selects the Chinese strings.
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[0].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[0].GetComponent<Text>().text = "攻击\n+1";
                }
                // Every card gets a label, but the stat change only happens on the card whose
                // index equals i. The other eleven only reveal what could have been drawn.
                if (i == 0)
                {
                    // Hurt backs the Attack label. The "Data" object is looked up by name again at
                    // each change, so it must exist in the scene whenever a matching card is
                    // dealt.
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }

            }
            else if (a<=8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[0].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[0].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 0)
                {
                    // +500 goes into the God field, which the English label also shows as "God".
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
                    
            }else if(a==9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[0].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[0].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 0)
                {
                    // Value 9 is the only number that gives Attack +5, so it turns up on exactly
                    // one card per board.
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
                   
            }
            else if (a == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[0].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[0].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 0)
                {
                    // Value 10 is the only number that raises Defense, by 5.
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (a == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[0].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[0].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 0)
                {
                    // Value 11 raises Diamond by 5. Its English label text is "raward".
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Card 1 must not repeat card 0's number, so b is redrawn until it differs from a.
            // With one value taken, each try succeeds with probability 11/12.
            int b = Random.Range(0, 12);
            while (b ==a)
            {
                b = Random.Range(0, 12);
            }
            // Card 1 uses the same number-to-reward split as card 0, and only writes to Date when
            // i is 1.
            if (b <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[1].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[1].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 1)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (b <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[1].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[1].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 1)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (b == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[1].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[1].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 1)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (b == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[1].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[1].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 1)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (b == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[1].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[1].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 1)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // From here on, each new card rejects every number already dealt. The set of used
            // numbers grows by one per card, and the chance that a try is accepted drops: 10/12
            // here.
            int c = Random.Range(0, 12);
            while (c == a || c == b)
            {
                c = Random.Range(0, 12);
            }
            // Same split for card 2. A stat changes here only when i is 2.
            if (c <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[2].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[2].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 2)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (c <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[2].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[2].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 2)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (c == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[2].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[2].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 2)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (c == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[2].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[2].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 2)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (c == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[2].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[2].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 2)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Three numbers are taken, so each try for d is accepted with probability 9/12. On
            // average that takes 12/9 ≈ 1.33 tries.
            int d = Random.Range(0, 12);
            while (d == a || d == b || d == c)
            {
                d = Random.Range(0, 12);
            }
            // Same split for card 3, applied only when i is 3.
            if (d <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[3].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[3].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 3)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (d <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[3].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[3].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 3)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (d == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[3].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[3].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 3)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (d == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[3].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[3].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 3)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (d == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[3].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[3].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 3)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Four numbers are taken, so 8 of 12 values remain for e.
            int e = Random.Range(0, 12);
            while (e == a || e == b || e == c || e == d)
            {
                e = Random.Range(0, 12);
            }
            // Card 4's reward is applied only when i is 4.
            if (e <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[4].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[4].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 4)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (e <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[4].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[4].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 4)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (e == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[4].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[4].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 4)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (e == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[4].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[4].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 4)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (e == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[4].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[4].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 4)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Five numbers are excluded, so f is accepted with probability 7/12.
            int f = Random.Range(0, 12);
            while (f == a || f == b || f == c || f == d || f == e)
            {
                f = Random.Range(0, 12);
            }
            // Card 5's reward is applied only when i is 5.
            if (f <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[5].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[5].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 5)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (f <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[5].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[5].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 5)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (f == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[5].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[5].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 5)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (f == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[5].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[5].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 5)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (f == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[5].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[5].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 5)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Six numbers are excluded, so g is accepted with probability 6/12, about two tries on
            // average.
            int g = Random.Range(0, 12);
            while (g == a || g == b || g == c || g == d || g == e || g == f)
            {
                g = Random.Range(0, 12);
            }
            // Card 6's reward is applied only when i is 6.
            if (g <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[6].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[6].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 6)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (g <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[6].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[6].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 6)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (g == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[6].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[6].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 6)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (g == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[6].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[6].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 6)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (g == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[6].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[6].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 6)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Seven numbers are excluded, so only 5 values remain for h.
            int h = Random.Range(0, 12);
            while (h == a || h == b || h == c || h == d || h == e || h == f || h == g)
            {
                h = Random.Range(0, 12);
            }
            // Card 7's reward is applied only when i is 7.
            if (h <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[7].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[7].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 7)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (h <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[7].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[7].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 7)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (h == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[7].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[7].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 7)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (h == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[7].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[7].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 7)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (h == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[7].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[7].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 7)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Eight numbers are excluded, so k is accepted with probability 4/12, three tries on
            // average.
            int k = Random.Range(0, 12);
            while (k == a || k == b || k == c || k == d || k == e || k == f || k == g || k == h)
            {
                k = Random.Range(0, 12);
            }
            // Card 8's reward is applied only when i is 8.
            if (k <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[8].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[8].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 8)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (k <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[8].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[8].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 8)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (k == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[8].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[8].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 8)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (k == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[8].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[8].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 8)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (k == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[8].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[8].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 8)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Nine numbers are excluded, so 3 values remain for l, four tries on average.
            int l = Random.Range(0, 12);
            while (l == a || l == b || l == c || l == d || l == e || l == f || l == g || l == h||l==k)
            {
                l = Random.Range(0, 12);
            }
            // Card 9's reward is applied only when i is 9.
            if (l <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[9].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[9].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 9)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (l <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[9].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[9].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 9)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (l == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[9].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[9].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 9)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (l == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[9].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[9].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 9)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (l == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[9].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[9].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 9)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Ten numbers are excluded, so m is one of the last 2 values, six tries on average.
            int m = Random.Range(0, 12);
            while (m == a || m == b || m == c || m == d || m == e || m == f || m == g || m == h || m == k || m == l)
            {
                m = Random.Range(0, 12);
            }
            // Card 10's reward is applied only when i is 10.
            if (m <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[10].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[10].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 10)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (m <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[10].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[10].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 10)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (m == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[10].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[10].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 10)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (m == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[10].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[10].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 10)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (m == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[10].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[10].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 10)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }

            // Only one number is left, so n is fully determined, and the loop averages twelve
            // tries to hit it. Over the whole board the expected number of Random.Range calls is
            // 12·(1/12 + 1/11 + … + 1/1) ≈ 37. Because a..n always form a permutation of 0..11,
            // each board shows seven Attack +1, two +500 and one each of Attack +5, defense +5 and
            // +5 diamonds; only their positions change.
            int n = Random.Range(0, 12);
            while (n == a || n == b || n == c || n == d || n == e || n == f || n == g || n == h || n == k || n == l || n == m)
            {
                n = Random.Range(0, 12);
            }
            // The last card follows the same split and applies only when i is 11.
            if (n <= 6)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[11].GetComponent<Text>().text = "Attack\n+1";
                }
                else
                {
                    TextY[11].GetComponent<Text>().text = "攻击\n+1";
                }
                if (i == 11)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 1;
                }
            }
            else if (n <= 8)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[11].GetComponent<Text>().text = "God\n+500";
                }
                else
                {
                    TextY[11].GetComponent<Text>().text = "金币\n+500";
                }
                if (i == 11)
                {
                    GameObject.Find("Data").GetComponent<Date>().God += 500;
                }
            }
            else if (n == 9)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[11].GetComponent<Text>().text = "Attack\n+5";
                }
                else
                {
                    TextY[11].GetComponent<Text>().text = "攻击\n+5";
                }
                if (i == 11)
                {
                    GameObject.Find("Data").GetComponent<Date>().Hurt += 5;
                }
            }
            else if (n == 10)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[11].GetComponent<Text>().text = "defense\n+5";
                }
                else
                {
                    TextY[11].GetComponent<Text>().text = "防御\n+5";
                }
                if (i == 11)
                {
                    GameObject.Find("Data").GetComponent<Date>().Defense += 5;
                }
            }
            else if (n == 11)
            {
                if (NumberText.GetComponent<Text>().text == "Number:")
                {
                    TextY[11].GetComponent<Text>().text = "raward\n+5";
                }
                else
                {
                    TextY[11].GetComponent<Text>().text = "钻石\n+5";
                }
                if (i == 11)
                {
                    GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
                }
            }
            // The draw is spent after the whole board is dealt. Since the guard required a count
            // above zero, the count stays zero or above.
            AText.GetComponent<TimeText>().i--;
            // The overlay appears once the board is filled. SureButtondown turns it off again.
            touming.SetActive(true);
            

            // Application.persistentDataPath is a per-platform writable folder. The database file
            // sits directly inside it.
            string filename = Application.persistentDataPath + "/Date.db";
            // DBHelper receives the path prefixed with "URI=file:". The same helper instance
            // serves all five updates below until it is closed.
            DBHelper dBHelper = new DBHelper("URI=file:" + filename);
            // Each column is written by its own UpdateInto call with a one-element name array and
            // a one-element value array. All five calls pass "find" and "1" as the last two
            // arguments. The numbers are saved as their ToString text.
            string[] valuesh = { "0" };
            valuesh[0] = GameObject.Find("Data").GetComponent<Date>().Hurt.ToString();
            // Hurt is saved with its value after this draw, whether or not card i changed it.
            dBHelper.UpdateInto("TanXian", new string[] { "Hurt" }, valuesh, "find", "1");
            string[] valuesd = { "0" };
            valuesd[0] = GameObject.Find("Data").GetComponent<Date>().Defense.ToString();
            dBHelper.UpdateInto("TanXian", new string[] { "Defense" }, valuesd, "find", "1");
            string[] valueszs = { "0" };
            valueszs[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            dBHelper.UpdateInto("TanXian", new string[] { "Diamond" }, valueszs, "find", "1");
            string[] valuesjl = { "0" };
            valuesjl[0] = AText.GetComponent<TimeText>().i.ToString();
            // The remaining draw count is saved in the column named "Awatd", already decremented
            // above, so the saved count matches what TimeText now holds.
            dBHelper.UpdateInto("TanXian", new string[] { "Awatd" }, valuesjl, "find", "1");
            string[] valuesjb = { "0" };
            valuesjb[0] = GameObject.Find("Data").GetComponent<Date>().God.ToString();
            dBHelper.UpdateInto("TanXian", new string[] { "God" }, valuesjb, "find", "1");
            // The connection is closed only after all five updates have been issued.
            dBHelper.CloseSqlConnection();
        }
    }
    /// <summary>
    /// Readies the board for the next draw. It plays the click sound, brings back all twelve card
    /// buttons, hides the twelve PitchX objects and the overlay, and deactivates the GameObject
    /// this component sits on.
    /// </summary>
    public void SureButtondown()
    {
        // The same named audio lookup as in OnChoose. It must succeed before any of the resets
        // below run.
        AudioSource Audio = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        Audio.PlayOneShot(Audio.clip);
        // All twelve card buttons are made active again by fixed index 0..11. A shorter ButtonY
        // array would throw partway through, leaving the later buttons and every PitchX unchanged.
        ButtonY[0].SetActive(true);
        ButtonY[1].SetActive(true);
        ButtonY[2].SetActive(true);
        ButtonY[3].SetActive(true);
        ButtonY[4].SetActive(true);
        ButtonY[5].SetActive(true);
        ButtonY[6].SetActive(true);
        ButtonY[7].SetActive(true);
        ButtonY[8].SetActive(true);
        ButtonY[9].SetActive(true);
        ButtonY[10].SetActive(true);
        ButtonY[11].SetActive(true);
        // All twelve PitchX objects are hidden by fixed index, again requiring at least twelve
        // elements.
        PitchX[0].SetActive(false);
        PitchX[1].SetActive(false);
        PitchX[2].SetActive(false);
        PitchX[3].SetActive(false);
        PitchX[4].SetActive(false);
        PitchX[5].SetActive(false);
        PitchX[6].SetActive(false);
        PitchX[7].SetActive(false);
        PitchX[8].SetActive(false);
        PitchX[9].SetActive(false);
        PitchX[10].SetActive(false);
        PitchX[11].SetActive(false);
        // Hides the overlay that OnChoose showed after dealing.
        touming.SetActive(false);
        // The panel hides itself last, after every other reset has run. Deactivating earlier would
        // still finish this method, but any of its children would be hidden along with it.
        this.gameObject.SetActive(false);
    }
}
