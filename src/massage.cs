/*
 * Sets up one round of a matching task and speaks its prompt. Awake publishes the component
 * through Instance. Start finds FoodHolder and ControlPanel, and Makeinfor draws a random index.
 * Makeinfor then shows that sprite as a message beside MainUIController's msgText and as a food
 * object under FoodHolder, places the food from two coordinate tables, and finally calls
 * FoodMaker.MakeFood. State is shared with FoodMaker through its j, x_food_count and y_food_count
 * fields and the length of its foodSprites. Update copies indexs into FoodMaker.Instance.j every
 * frame and, while read is true, plays the clip for indexs once at local.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class massage : MonoBehaviour
{
    
    /// <summary>
    /// Set in Awake and nowhere else, so Instance refers to the massage whose Awake ran last.
    /// </summary>
    private static massage _instance;
    public static massage Instance
    {
        get
        {
            return _instance;
        }
    }
    public static bool isEat;
    /// <summary>
    /// Chosen in Makeinfor from 0 up to FoodMaker.Instance.foodSprites.Length minus one. It indexes
    /// massageSprites and selects the clip in Update.
    /// </summary>
    public int indexs;
    /// <summary>
    /// Indexed by indexs for both the message image and the food image, so it needs at least as
    /// many entries as FoodMaker's foodSprites.
    /// </summary>
    public Sprite[] massageSprites;
    private Transform foodHolder;
    private Transform controlPanel;
    /// <summary>
    /// Prefab for the message image. massages holds the copy made by the latest Makeinfor call.
    /// </summary>
    public GameObject massagePrefab;
    public GameObject turefoodPrefab;
    public GameObject massages;
    public Sprite[] getcolor;
    public int j;
    public AudioClip Listen1;
    public AudioClip Listen2;
    public AudioClip Listen3;
    public AudioClip Listen4;
    public AudioClip Listen5;
    public AudioClip Listen6;
    public AudioClip Listen7;
    public AudioClip Listen8;
    public AudioClip Listen9;
    public AudioClip Listen10;
    /// <summary>
    /// Position passed to PlayClipAtPoint. Start sets it to (0, 0, -10).
    /// </summary>
    public Vector3 local;
    public int xlimit = 21;
    public int ylimit = 11;
    public int xoffset = 7;
    /// <summary>
    /// One-shot flag for speech. Makeinfor sets it to true, and Update clears it after playing the
    /// clip for the current indexs.
    /// </summary>
    public bool read = true;
    #region Unity


    private void Awake()
    {
        // Assigned in Awake, so other scripts can already use Instance from their own Start.
        _instance = this;
    }

    void Start()
    {
        // Both lookups must come before Makeinfor, which parents new objects under these
        // transforms. GameObject.Find returns null for a missing name, and .transform then throws.
        foodHolder = GameObject.Find("FoodHolder").transform;
        controlPanel = GameObject.Find("ControlPanel").transform;
        Makeinfor();
        // This runs after Makeinfor, but Update does not run before Start returns, so even the
        // first clip plays at (0, 0, -10).
        local = new Vector3(0, 0, -10);
    }

    // Update is called once per frame
    void Update()
    {
        // Copied on every frame. Makeinfor also sets j directly, so MakeFood sees the new index
        // before any Update runs.
        FoodMaker.Instance.j = indexs;
        if(read == true)
        {
            switch (indexs)
            {
                // Cases 0 to 9 map to Listen1 through Listen10. An index above 17 matches no case,
                // plays nothing, and leaves read true.
                case 0:
                    AudioSource.PlayClipAtPoint(Listen1, local);
                    read = !read;
                    break;
                case 1:
                    AudioSource.PlayClipAtPoint(Listen2, local); 
                    read = !read;
                    break;
                case 2:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 3:
                    AudioSource.PlayClipAtPoint(Listen4, local);
                    read = !read;
                    break;
                case 4:
                    AudioSource.PlayClipAtPoint(Listen5, local); 
                    read = !read;
                    break;
                case 5:
                    AudioSource.PlayClipAtPoint(Listen6, local); 
                    read = !read;
                    break;
                case 6:
                    AudioSource.PlayClipAtPoint(Listen7, local); 
                    read = !read;
                    break;
                case 7:
                    AudioSource.PlayClipAtPoint(Listen8, local);
                    read = !read;
                    break;
                case 8:
                    AudioSource.PlayClipAtPoint(Listen9, local);
                    read = !read;
                    break;
                case 9:
                    AudioSource.PlayClipAtPoint(Listen10, local);
                    read = !read;
                    break;
                // Cases 10 through 17 all play Listen3.
                case 10:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 11:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 12:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 13:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 14:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 15:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 16:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                case 17:
                    AudioSource.PlayClipAtPoint(Listen3, local);
                    read = !read;
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Runs once from Start. Its order matters: re-arm read, pick indexs and push it to FoodMaker,
    /// spawn the message, pick a new x_food_count, spawn the food, skip unwanted coordinate pairs,
    /// place the food, then call MakeFood last so it sees the updated j and counters.
    /// </summary>
    public void Makeinfor()
    {
        // The food position is read from x and y in pairs, with x taken at FoodMaker's
        // x_food_count and y at its y_food_count. Both tables are local, so they are rebuilt on
        // every call.
        float[] x = {
    511f, 390f, 442f, 192f, -389f, 770f, 620f, -385f, -150f, 902f, -849f, -994f, 980f, 631f, 46f, -255f, -186f,
    -25f, 488f, 308f, -87f, 892f, -355f, 415f, 995f, -676f, -83f, -437f, 280f, -809f, -169f, 784f, 131f, -180f,
    809f, -560f, -417f, 281f, 952f, 161f, -970f, 678f, 831f, -312f, -237f, -417f, 85f, 35f, -591f, -45f, 677f,
    -275f, -138f, 517f, -364f, -390f, -515f, -338f, -100f, -973f, 259f, -261f, -673f, -29f, -418f, -169f, 28f,
    131f, 365f, 649f, -454f, -283f, 742f, -49f, -13f, -631f, 487f, -214f, 944f, 820f, 972f, -175f, 165f, 396f,
    453f, -127f, 282f, -391f, -304f, -406f, -427f, -586f, -495f, -129f, -305f, 61f, 773f, 480f, 305f, 975f, -137f,
    -973f, -642f, -377f, -284f, 83f, -145f, -242f, 642f, -147f, -436f, 277f, -28f, 136f, -295f, -370f, 3f, 590f,
    -5f, 341f, 794f, 986f, 440f, -860f, -835f, -211f, -44f, 35f, -180f, 572f, -449f, -497f, -698f, 821f, 347f,
    -837f, -61f, 184f, -241f, 691f, 250f, -120f, -287f, -631f, -364f, 960f, -447f, 402f, 426f, -797f, -173f, -32f,
    76f, 758f, 564f, 242f, -428f, -8f, -314f, -29f, -419f, 792f, -502f, -121f, 93f, 422f, -878f, 929f, 521f, -160f,
    861f, 994f, -115f, -40f, 35f, -446f, 990f, -999f, 469f, -639f, -35f, -427f, 662f, -49f, 691f, -766f, -372f,
    291f, -279f, -406f, 541f, -228f, -549f, 821f, -974f, 995f, -39f, 20f, 466f, 407f, 729f, 161f, 946f, 178f, -323f,
    642f, -817f, -690f, -57f, -227f, -339f, -348f, 66f, -116f, -365f, 818f, -48f, -377f, -978f, 604f, 772f, 948f,
    0f, 446f, -450f, 351f, 229f, -296f, -204f, 141f, -656f, 10f, -970f, 897f, -171f, -275f, 348f, -54f, -397f, -172f,
    345f, 557f, -433f, -196f, -534f, 446f, 739f, 619f, -280f, -169f, -23f, -398f, 544f, 989f, 960f, -382f, 22f,
    -500f, -750f, 451f, 33f, -19f, -849f, 251f, -264f, -947f, 783f, -449f, 697f, -85f, -250f, -424f, 147f, -686f,
    450f, 33f, 634f, 25f, 830f, 989f, 590f, 937f, 898f, 174f, -405f, -153f, 355f, -31f, 726f, 117f, -355f, -768f,
    723f, -400f, -20f, -194f, 567f, -591f, 300f, 4f, -110f, -993f, 314f, -235f, -618f, -478f, 813f, -117f, -387f,
    211f, -988f, 668f, 508f, -288f, 429f, -249f, -144f, -53f, 999f, 14f, 146f, 283f, 105f, 628f, -297f, 992f, 508f,
    -9f, -288f, -800f, -988f, -102f, -515f, -821f, 805f, 706f, 923f, -196f, 227f, 325f, 215f, 40f, -256f, -195f,
    -86f, 604f, 556f, 29f, -353f, -394f, 428f, -461f, -805f, 244f, 441f, -593f, -974f, 949f, -168f, 647f, -955f,
    14f, 547f, 345f, -86f, 963f, 44f, 407f, -295f, -424f, -245f, -525f, 747f, 244f, -434f, 652f, 594f, 542f, 308f,
    -29f, -129f, -401f, 993f, 0f, -201f, -56f, 4f, 457f, -726f, -875f, 816f, -507f, 839f, -101f, -234f, -233f,
    -435f, -406f, 567f, 98f, 302f, 482f, -119f, 312f, 932f, 830f, 3f, -847f, -592f, -744f, -256f, -909f, -20f, 22f,
    -170f, 562f, 335f, -210f, 997f, -294f, -385f, 861f, 208f, -109f, -243f, -245f, -452f, -608f, 583f, -24f, -553f,
    150f, -884f, 862f, 738f, -713f, 111f, -103f, 969f, -418f, 602f, -222f, 281f, -150f, -519f, 125f, -330f, 977f,
    629f, 735f, -66f, -106f, 619f, 265f, 437f, 828f, 770f, 422f, -983f, -549f, -793f, -348f, 69f, -652f, -218f,
    -291f, 679f, -332f, -109f, 925f, -11f, -440f, 385f, -754f, -766f, 536f, -1f, -623f, -239f, 777f, 707f, -420f,
    -917f, -17f, 635f, -642f, 289f, 984f, 178f, -208f, -443f, -390f, 431f, 503f, -347f, -993f, -543f, -837f, -840f,
    297f, 180f, 981f, 960f, -155f, 581f, -440f, 453f, -205f, -232f, 758f, -255f, 217f, 816f, 645f, -21f, -682f,
    388f, 610f, -968f, -788f, -120f, 16f, 504f, -11f, 110f, 322f, -564f, 996f, -16f, 388f, 786f, 791f, 666f, 887f,
    624f, -422f, -282f, -769f, -229f, -72f, 301f, -676f, 934f, -402f, -246f, 148f, -447f, 780f, -22f, -292f, 490f,
    -355f, -815f, 654f, -28f, 976f, -227f, 156f, 130f, 240f, 851f, 7f, 329f, -674f, 510f, -241f, -447f, -969f,
    -88f, -403f, -574f, -349f, -75f, -773f, -201f, -2f, 984f, 620f, 868f, 795f, 199f, 626f, -959f, -9f, 956f, -342f,
    -943f, -382f, 103f, -436f, -507f, -168f, 407f, 931f, 954f, 628f, 327f, 209f, -605f, 570f, 689f, -943f, 314f,
    -63f, 59f, -429f, 826f, -62f, -357f, 175f, -809f, -445f, 656f, 396f, 30f, -217f, -938f, -402f, -405f, 26f, 0f,
    -278f, 271f, 644f, -549f, 736f, 506f, -802f, -709f, 960f, 664f, -225f, -411f, 144f, 0f, -386f, 102f, -144f,
    -924f, -257f, -167f, 343f, -511f, -42f, -52f, 917f, -305f, -758f, -658f, -403f, 896f, 377f, -428f, -518f, -19f,
    866f, 174f, 539f, -219f, -199f, -100f, 607f, -89f, -99f, -181f, 72f, -460f, -446f, -992f, -346f, 306f, 377f,
    -759f, 493f, 822f, -349f, 820f, -159f, 959f, 461f, -274f, 597f, -33f, -577f, -439f, -934f, -41f, -574f, 681f,
    451f, 39f, -680f, -822f, -160f, 12f, -417f, 144f, -938f, -373f, -49f, -271f, 835f, 812f, -576f, 921f, -10f,
    961f, -20f, 11f, -261f, 557f, 718f, -913f, 277f, -460f, -585f, -315f, -288f, 162f, -699f, 452f, 594f, -195f,
    342f, 715f, 994f, -68f, 196f, -562f, -401f, 12f, 810f, -285f, -418f, -543f, 446f, 51f, -943f, -830f, -223f, 395f,
    -15f, -310f, 542f, -190f, -651f, 693f, 694f, -448f, -147f, -439f, 250f, -45f, 114f, 145f, -62f, -676f, 715f,
    563f, 500f, -444f, 370f, 273f, -144f, 155f, 721f, -481f, -194f, 628f, 119f, 18f, -578f, -689f, 893f, 490f,
    369f, -434f, -110f, -336f, 191f, -546f, 0f, 917f, -435f, 3f, -118f};
        // Read in step with x. The while loop and the final placement always advance both counters
        // by the same amount.
        float[] y = {
    185f, 147f, 53f, 209f, -301f, 149f, 162f, -197f, -425f, 209f, -107f, -65f, 35f, 1f, 26f, -34f, -131f, -241f,
    19f, 47f, -374f, 204f, -408f, 211f, 131f, -35f, -53f, -289f, 208f, -36f, -173f, 24f, 31f, -330f, 192f, 0f, -170f,
    64f, 140f, 208f, -119f, 188f, 78f, -282f, -423f, -385f, 38f, 166f, -15f, -56f, 6f, -173f, -47f, 11f, -21f, -130f,
    -118f, -378f, -181f, -74f, 207f, -267f, -107f, -292f, -21f, -11f, 184f, 4f, 152f, 180f, -114f, -410f, 206f, -53f,
    -168f, -116f, 188f, -167f, 160f, 3f, 19f, -53f, 188f, 145f, 47f, -296f, 5f, -65f, -423f, -362f, -257f, -65f, -9f,
    -24f, -241f, 163f, 158f, 102f, 23f, 28f, -421f, -8f, -17f, -432f, -55f, 40f, -117f, -207f, 210f, -320f, -339f,
    168f, -185f, 208f, -376f, -167f, 15f, 25f, -432f, 38f, 210f, 0f, 64f, -98f, -1f, -14f, -107f, 189f, -396f, 212f,
    -404f, -47f, -86f, 110f, 208f, -3f, -355f, 52f, -227f, 125f, 194f, -254f, -35f, -99f, -405f, 14f, -224f, 83f,
    178f, -52f, -1f, -38f, 210f, 22f, 37f, 25f, -334f, -165f, -227f, -262f, -439f, 173f, -74f, -199f, 27f, 217f, -92f,
    191f, 202f, -387f, 15f, 31f, -28f, -308f, 200f, -422f, 176f, -2f, 64f, -46f, -192f, -158f, 187f, -433f, 16f, -19f,
    -255f, 201f, -419f, -433f, 166f, -4f, -29f, 210f, -41f, 168f, -157f, 65f, 10f, 219f, 23f, 2f, 17f, 174f, -293f,
    176f, -23f, -50f, -363f, -52f, -40f, -170f, 131f, -124f, -436f, 208f, -4f, -290f, -71f, 190f, 111f, 176f, -266f,
    6f, -4f, 5f, 45f, -431f, -384f, 214f, -79f, 87f, -21f, 218f, -267f, -32f, 44f, -166f, -176f, -55f, 172f, 196f,
    -394f, -160f, -86f, 59f, 2f, 34f, -439f, -435f, -61f, -249f, 213f, 190f, 44f, -56f, 164f, -101f, -87f, 48f, 40f,
    -288f, -5f, 15f, -425f, -62f, 2f, -208f, 152f, -403f, -144f, -418f, 211f, -5f, 47f, 25f, 2f, 182f, 192f, 79f,
    121f, 210f, 84f, 67f, -52f, -393f, 9f, -383f, 21f, 185f, -392f, -74f, 211f, -266f, -192f, -178f, 23f, -128f,
    177f, 171f, -59f, -18f, 66f, -284f, -11f, -68f, 82f, -317f, -423f, 27f, -119f, 19f, 24f, -410f, 191f, -4f, -66f,
    -119f, 122f, 78f, 194f, 209f, 40f, 194f, -230f, 27f, 19f, -305f, -62f, -128f, -3f, -356f, -98f, -17f, 197f, 27f,
    161f, -417f, 17f, 26f, 209f, 12f, -151f, -26f, -206f, 7f, 208f, 205f, -214f, -422f, 211f, -123f, -12f, 208f,
    38f, -40f, -122f, 43f, -436f, 63f, -6f, 211f, 208f, 3f, -18f, 139f, 11f, 199f, -233f, -302f, -22f, -88f, 212f,
    13f, -17f, 42f, 138f, 45f, 219f, -71f, -6f, -194f, 34f, 198f, -143f, -173f, 31f, 181f, -17f, -119f, 59f, -10f,
    182f, -75f, -51f, -436f, -338f, -434f, 48f, 169f, 171f, 167f, -401f, 27f, 185f, 13f, 159f, -117f, -109f, -101f,
    -175f, -2f, -209f, 30f, -433f, 62f, 184f, -291f, 113f, -433f, -170f, 211f, 13f, -44f, -125f, -11f, -19f, -128f,
    10f, -162f, -1f, 50f, -43f, 52f, 22f, -77f, 193f, -407f, 209f, -364f, 178f, -259f, 138f, -127f, -110f, 5f, -258f,
    13f, 28f, 198f, -233f, -8f, 180f, 107f, 130f, 175f, 21f, 36f, -118f, -66f, -116f, -200f, 213f, -3f, -309f, -81f,
    12f, -360f, -78f, 217f, -93f, -346f, 39f, -20f, -114f, 180f, -389f, -110f, -77f, 12f, 186f, -29f, -111f, -183f,
    88f, -16f, 78f, 4f, 1f, -210f, -257f, -427f, 33f, 152f, -228f, -59f, -87f, -124f, -18f, 10f, 129f, 15f, 196f,
    -289f, 9f, -426f, 22f, -433f, -48f, 107f, -163f, 69f, 201f, 193f, -233f, 0f, 40f, 7f, -121f, -64f, -61f, 166f,
    207f, -41f, 32f, 202f, -93f, 113f, -194f, 10f, 213f, 61f, 205f, 60f, 98f, -360f, -10f, -81f, -408f, -346f, 211f,
    -126f, 202f, -199f, -303f, 102f, -43f, 79f, -225f, -14f, 182f, -428f, -55f, 161f, -389f, 82f, -339f, 0f, 136f,
    215f, 187f, 199f, 23f, -114f, 91f, -13f, -190f, -37f, -137f, -392f, -8f, -65f, -31f, -79f, -110f, -355f, 161f,
    65f, 175f, 6f, 44f, 215f, -123f, -221f, 4f, -308f, -13f, -216f, 216f, -395f, -70f, -373f, 213f, 120f, 219f, 20f,
    28f, 111f, -92f, 188f, 172f, -12f, 172f, -412f, 46f, -406f, 26f, -186f, -25f, 44f, -54f, -192f, 44f, 26f, 185f,
    -428f, -30f, -420f, -290f, 41f, -98f, 0f, 158f, 191f, -125f, 105f, 109f, -44f, -83f, 94f, 9f, -369f, -383f, 42f,
    -147f, -244f, 177f, -103f, -117f, -143f, -238f, 216f, -81f, -33f, -323f, 218f, -395f, -70f, -62f, -254f, 4f,
    208f, -351f, -51f, -439f, 212f, 152f, 13f, -105f, -14f, -63f, 177f, -271f, -164f, -429f, 152f, -115f, -296f,
    -110f, -438f, 19f, 170f, -77f, 164f, 178f, -269f, 2f, -259f, 133f, 24f, -22f, 201f, -374f, -129f, -112f, -1f,
    -282f, -24f, 21f, 194f, 25f, -50f, -19f, -373f, 206f, -259f, 25f, -95f, -146f, -384f, -61f, 174f, 52f, -38f, 1f,
    -236f, 185f, -60f, 179f, -386f, 23f, 196f, -26f, 199f, -39f, -113f, -103f, -232f, 176f, -54f, 190f, 192f, -183f,
    90f, 217f, 209f, -59f, 17f, -101f, -212f, 188f, 43f, -396f, -416f, -3f, 19f, 2f, -107f, -50f, -259f, 213f, -363f,
    -90f, 30f, -146f, -127f, 189f, 67f, -419f, -378f, -80f, 210f, -77f, 46f, 212f, -176f, -47f, 166f, 15f, 123f,
    -308f, 2f, 41f, -276f, 55f, 122f, -53f, -22f, 17f, 170f, 77f, -17f, -97f, 31f, 151f, 85f, -225f, -183f, -366f,
    39f, -108f, -343f, 152f, -341f, 169f, -283f};
        // Setting read makes the next Update speak the prompt for the indexs chosen on the
        // following line.
        read = true;
        // The integer form of Random.Range excludes its maximum. With 18 sprites, for example,
        // indexs falls between 0 and 17.
        indexs = UnityEngine.Random.Range(0,FoodMaker.Instance.foodSprites.Length);
        // Set here as well as in Update, so MakeFood at the end of this method already sees the
        // new index.
        FoodMaker.Instance.j = indexs;
        // The false argument to SetParent below keeps the prefab's local values under
        // controlPanel, and the position is then set in that local space.
        massages = Instantiate(massagePrefab);
        massages.GetComponent<Image>().sprite = massageSprites[indexs];
        massages.transform.SetParent(controlPanel, false);
        // Only x_food_count is redrawn, from 0 to 49. y_food_count carries on from whatever value
        // FoodMaker holds.
        FoodMaker.Instance.x_food_count = UnityEngine.Random.Range(0, 50);
        // The message sits 160 units to the right of msgText at the same height, with z set to 0.
        // For example, msgText at (-300, 200) gives (-140, 200, 0).
        Vector3 pos = MainUIController.Instance.msgText.transform.localPosition;
        massages.transform.localPosition= new Vector3(pos.x+160, pos.y, 0);
        // The food copy uses the same sprite as the message and is parented under foodHolder with
        // local values kept.
        GameObject newfood = Instantiate(turefoodPrefab);
        newfood.GetComponent<Image>().sprite = massageSprites[indexs];
        newfood.transform.SetParent(foodHolder, false);
        // The && binds tighter than ||, so a pair is skipped when x ≤ -450 and y ≤ -130, or when x
        // ≥ 700 and y ≤ -230. For example, (-500, -200) and (800, -300) are skipped, while (-500,
        // 0) and (800, -100) are kept. Each skip advances both counters by one.
        while (x[FoodMaker.Instance.x_food_count] <= -450 && y[FoodMaker.Instance.y_food_count] <= -130 ||
            x[FoodMaker.Instance.x_food_count] >= 700 && y [FoodMaker.Instance.y_food_count] <= -230)

        {
            FoodMaker.Instance.x_food_count++;
            FoodMaker.Instance.y_food_count++;
        }
        // The post-increments read the current pair and then advance both counters. For example,
        // with both counters at 5 the food goes to (x[5], y[5]) and both counters become 6.
        newfood.transform.localPosition = new Vector3(x[FoodMaker.Instance.x_food_count++], y[FoodMaker.Instance.y_food_count++],0);
        // Called last, after j, x_food_count and y_food_count have all been updated for this
        // round.
        FoodMaker.Instance.MakeFood();
    }
    #endregion


}
