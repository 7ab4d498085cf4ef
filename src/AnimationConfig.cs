/*
 * Builds a fixed catalogue of more than five hundred CCAnimationData presets, each held in a
 * public static readonly field of AnimationConfig, so other code picks an entry by field name.
 * Every entry is made with the same five-argument call: a first string, a second string that is
 * either string.Empty or a path under sound_effect/, UnityEngine's WrapMode.Once, the value 0.0f,
 * and a fifth string of the form prefix@suffix. Fields come in runs for one scene or activity. A
 * run often appears once with a player prefix and again with a player01 prefix, and sometimes with
 * matching entries for props, cameras or scenery. There are no methods and no lookup tables, and
 * the only state is the objects themselves, which are created together when the class is first
 * initialized.
 */
using UnityEngine;
using ZenmeNia;

/// <summary>
/// Every member is static, so an AnimationConfig instance carries no data, even though the class is
/// not marked static and new AnimationConfig() compiles. There is no static constructor, so C# lets
/// the runtime run all the field initializers below, in textual order, at any point before the
/// first static field is read; one read therefore builds every entry. If any CCAnimationData
/// constructor throws during that pass, the type initializer fails, and every later access to any
/// field here throws TypeInitializationException for the lifetime of the app domain.
/// </summary>
public class AnimationConfig
{
    /// <summary>
    /// Worked example of the argument layout. The first string is dance_standby. The second is
    /// string.Empty, so no sound path is given. WrapMode.Once and 0.0f follow. The fifth string,
    /// player@dance_standby, joins the prefix player to a suffix that repeats the first string.
    /// Many entries keep that shape; the groups further down where several entries share one fifth
    /// string are the exceptions. readonly stops the field from being reassigned, but whether the
    /// object itself can be changed depends on CCAnimationData.
    /// </summary>
    public static readonly CCAnimationData DANCE_STANDBY_PLAYER = new CCAnimationData("dance_standby", string.Empty, WrapMode.Once, 0.0f, "player@dance_standby");
    /// <summary>
    /// The numbered run from dance_01 to dance_05 is five separate fields with no array behind
    /// them. Code that steps through these dances cannot index into this class and has to name each
    /// field, and a sixth dance would mean a new field here.
    /// </summary>
    public static readonly CCAnimationData DANCE_01_PLAYER = new CCAnimationData("dance_01", string.Empty, WrapMode.Once, 0.0f, "player@dance_01");
    public static readonly CCAnimationData DANCE_02_PLAYER = new CCAnimationData("dance_02", string.Empty, WrapMode.Once, 0.0f, "player@dance_02");
    public static readonly CCAnimationData DANCE_03_PLAYER = new CCAnimationData("dance_03", string.Empty, WrapMode.Once, 0.0f, "player@dance_03");
    public static readonly CCAnimationData DANCE_04_PLAYER = new CCAnimationData("dance_04", string.Empty, WrapMode.Once, 0.0f, "player@dance_04");
    public static readonly CCAnimationData DANCE_05_PLAYER = new CCAnimationData("dance_05", string.Empty, WrapMode.Once, 0.0f, "player@dance_05");
    /// <summary>
    /// The player01 run repeats the six player dance entries one for one. DANCE_01_PLAYER and
    /// DANCE_01_PLAYER01 both pass dance_01 first and differ only in the fifth string,
    /// player@dance_01 against player01@dance_01. The first string alone does not tell the two
    /// apart, and picking the wrong field compiles without complaint.
    /// </summary>
    public static readonly CCAnimationData DANCE_STANDBY_PLAYER01 = new CCAnimationData("dance_standby", string.Empty, WrapMode.Once, 0.0f, "player01@dance_standby");
    public static readonly CCAnimationData DANCE_01_PLAYER01 = new CCAnimationData("dance_01", string.Empty, WrapMode.Once, 0.0f, "player01@dance_01");
    public static readonly CCAnimationData DANCE_02_PLAYER01 = new CCAnimationData("dance_02", string.Empty, WrapMode.Once, 0.0f, "player01@dance_02");
    public static readonly CCAnimationData DANCE_03_PLAYER01 = new CCAnimationData("dance_03", string.Empty, WrapMode.Once, 0.0f, "player01@dance_03");
    public static readonly CCAnimationData DANCE_04_PLAYER01 = new CCAnimationData("dance_04", string.Empty, WrapMode.Once, 0.0f, "player01@dance_04");
    public static readonly CCAnimationData DANCE_05_PLAYER01 = new CCAnimationData("dance_05", string.Empty, WrapMode.Once, 0.0f, "player01@dance_05");
    /// <summary>
    /// The du entries for the player prefix run standby, pose01, bottom, pose02, top, pose03, each
    /// with a suffix equal to its first string.
    /// </summary>
    public static readonly CCAnimationData DU_STANDBY_PLAYER = new CCAnimationData("du_standby", string.Empty, WrapMode.Once, 0.0f, "player@du_standby");
    public static readonly CCAnimationData DU_POSE01_PLAYER = new CCAnimationData("du_pose01", string.Empty, WrapMode.Once, 0.0f, "player@du_pose01");
    public static readonly CCAnimationData DU_BOTTOM_PLAYER = new CCAnimationData("du_bottom", string.Empty, WrapMode.Once, 0.0f, "player@du_bottom");
    public static readonly CCAnimationData DU_POSE02_PLAYER = new CCAnimationData("du_pose02", string.Empty, WrapMode.Once, 0.0f, "player@du_pose02");
    public static readonly CCAnimationData DU_TOP_PLAYER = new CCAnimationData("du_top", string.Empty, WrapMode.Once, 0.0f, "player@du_top");
    public static readonly CCAnimationData DU_POSE03_PLAYER = new CCAnimationData("du_pose03", string.Empty, WrapMode.Once, 0.0f, "player@du_pose03");
    /// <summary>
    /// The player01 du set is not a mirror of the player set. It has ok, shoes, standby and top,
    /// with no bottom and no numbered poses, so a player01 twin cannot be assumed for every player
    /// du field.
    /// </summary>
    public static readonly CCAnimationData DU_OK_PLAYER01 = new CCAnimationData("du_ok", string.Empty, WrapMode.Once, 0.0f, "player01@du_ok");
    public static readonly CCAnimationData DU_SHOES_PLAYER01 = new CCAnimationData("du_shoes", string.Empty, WrapMode.Once, 0.0f, "player01@du_shoes");
    public static readonly CCAnimationData DU_STANDBY_PLAYER01 = new CCAnimationData("du_standby", string.Empty, WrapMode.Once, 0.0f, "player01@du_standby");
    public static readonly CCAnimationData DU_TOP_PLAYER01 = new CCAnimationData("du_top", string.Empty, WrapMode.Once, 0.0f, "player01@du_top");
    /// <summary>
    /// Face entries use the face_ stem in the first string and player@ in the fifth. Left and right
    /// eyeblack are two separate fields with no shared helper, so code that chooses a side picks
    /// between FACE_EYEBLACK_LEFT_PLAYER and FACE_EYEBLACK_RIGHT_PLAYER itself.
    /// </summary>
    public static readonly CCAnimationData FACE_EYEBLACK_LEFT_PLAYER = new CCAnimationData("face_eyeblack_left", string.Empty, WrapMode.Once, 0.0f, "player@face_eyeblack_left");
    public static readonly CCAnimationData FACE_EYEBLACK_RIGHT_PLAYER = new CCAnimationData("face_eyeblack_right", string.Empty, WrapMode.Once, 0.0f, "player@face_eyeblack_right");
    /// <summary>
    /// FACE_STANDBY_PLAYER and FACE_STANDBY_PLAYER01 both pass face_standby first, but they sit at
    /// different positions in the two face lists, so the lists cannot be paired by position.
    /// </summary>
    public static readonly CCAnimationData FACE_STANDBY_PLAYER = new CCAnimationData("face_standby", string.Empty, WrapMode.Once, 0.0f, "player@face_standby");
    public static readonly CCAnimationData FACE_HAPPYLOOK_PLAYER = new CCAnimationData("face_happylook", string.Empty, WrapMode.Once, 0.0f, "player@face_happylook");
    public static readonly CCAnimationData FACE_HI_PLAYER = new CCAnimationData("face_hi", string.Empty, WrapMode.Once, 0.0f, "player@face_hi");
    public static readonly CCAnimationData FACE_LOOK_PLAYER = new CCAnimationData("face_look", string.Empty, WrapMode.Once, 0.0f, "player@face_look");
    public static readonly CCAnimationData FACE_NO_PLAYER = new CCAnimationData("face_no", string.Empty, WrapMode.Once, 0.0f, "player@face_no");
    public static readonly CCAnimationData FACE_NOD_PLAYER = new CCAnimationData("face_nod", string.Empty, WrapMode.Once, 0.0f, "player@face_nod");
    public static readonly CCAnimationData FACE_OPENEYE_PLAYER = new CCAnimationData("face_openeye", string.Empty, WrapMode.Once, 0.0f, "player@face_openeye");
    public static readonly CCAnimationData FACE_PAIN_PLAYER = new CCAnimationData("face_pain", string.Empty, WrapMode.Once, 0.0f, "player@face_pain");
    public static readonly CCAnimationData FACE_PERFUME_PLAYER = new CCAnimationData("face_perfume", string.Empty, WrapMode.Once, 0.0f, "player@face_perfume");
    public static readonly CCAnimationData FACE_SEE_PLAYER = new CCAnimationData("face_see", string.Empty, WrapMode.Once, 0.0f, "player@face_see");
    public static readonly CCAnimationData FACE_SING_PLAYER = new CCAnimationData("face_sing", string.Empty, WrapMode.Once, 0.0f, "player@face_sing");
    public static readonly CCAnimationData FACE_ZHENGMIAN_PLAYER = new CCAnimationData("face_zhengmian", string.Empty, WrapMode.Once, 0.0f, "player@face_zhengmian");
    /// <summary>
    /// The player01 face list shares only hi, look, no, nod, openeye, see, sing and standby with
    /// the player list. It adds hid, lookd, stop and happysee, and it has none of eyeblack,
    /// happylook, pain, perfume or zhengmian. Mapping a player face field to a player01 one
    /// therefore needs a check per name.
    /// </summary>
    public static readonly CCAnimationData FACE_HI_PLAYER01 = new CCAnimationData("face_hi", string.Empty, WrapMode.Once, 0.0f, "player01@face_hi");
    public static readonly CCAnimationData FACE_HID_PLAYER01 = new CCAnimationData("face_hid", string.Empty, WrapMode.Once, 0.0f, "player01@face_hid");
    public static readonly CCAnimationData FACE_LOOK_PLAYER01 = new CCAnimationData("face_look", string.Empty, WrapMode.Once, 0.0f, "player01@face_look");
    public static readonly CCAnimationData FACE_LOOKD_PLAYER01 = new CCAnimationData("face_lookd", string.Empty, WrapMode.Once, 0.0f, "player01@face_lookd");
    public static readonly CCAnimationData FACE_NO_PLAYER01 = new CCAnimationData("face_no", string.Empty, WrapMode.Once, 0.0f, "player01@face_no");
    public static readonly CCAnimationData FACE_NOD_PLAYER01 = new CCAnimationData("face_nod", string.Empty, WrapMode.Once, 0.0f, "player01@face_nod");
    public static readonly CCAnimationData FACE_OPENEYE_PLAYER01 = new CCAnimationData("face_openeye", string.Empty, WrapMode.Once, 0.0f, "player01@face_openeye");
    public static readonly CCAnimationData FACE_SEE_PLAYER01 = new CCAnimationData("face_see", string.Empty, WrapMode.Once, 0.0f, "player01@face_see");
    public static readonly CCAnimationData FACE_SING_PLAYER01 = new CCAnimationData("face_sing", string.Empty, WrapMode.Once, 0.0f, "player01@face_sing");
    public static readonly CCAnimationData FACE_STANDBY_PLAYER01 = new CCAnimationData("face_standby", string.Empty, WrapMode.Once, 0.0f, "player01@face_standby");
    public static readonly CCAnimationData FACE_STOP_PLAYER01 = new CCAnimationData("face_stop", string.Empty, WrapMode.Once, 0.0f, "player01@face_stop");
    public static readonly CCAnimationData FACE_HAPPYSEE_PLAYER01 = new CCAnimationData("face_happysee", string.Empty, WrapMode.Once, 0.0f, "player01@face_happysee");
    /// <summary>
    /// Bicycle riding is split across two owners. The player entries pass gym_bicycle_up,
    /// gym_bicycle_down and gym_bicycle_riding02. The bicycle entries just below pass the shorter
    /// gym_up, gym_down and gym_riding02 under a bicycle@ prefix. The first strings of a pair are
    /// not equal, so code that pairs them has to hold both fields rather than reuse one string.
    /// </summary>
    public static readonly CCAnimationData GYM_BICYCLE_UP_PLAYER = new CCAnimationData("gym_bicycle_up", string.Empty, WrapMode.Once, 0.0f, "player@gym_bicycle_up");
    public static readonly CCAnimationData GYM_BICYCLE_DOWN_PLAYER = new CCAnimationData("gym_bicycle_down", string.Empty, WrapMode.Once, 0.0f, "player@gym_bicycle_down");
    public static readonly CCAnimationData GYM_BICYCLE_RIDING02_PLAYER = new CCAnimationData("gym_bicycle_riding02", string.Empty, WrapMode.Once, 0.0f, "player@gym_bicycle_riding02");
    /// <summary>
    /// Only one bicycle set exists, and no bicycle entry mentions player01 in its fifth string.
    /// GYM_UP_BICYCLE, GYM_DOWN_BICYCLE and GYM_RIDING02_BICYCLE are the only bicycle counterparts
    /// for both the player and the player01 riding fields.
    /// </summary>
    public static readonly CCAnimationData GYM_UP_BICYCLE = new CCAnimationData("gym_up", string.Empty, WrapMode.Once, 0.0f, "bicycle@gym_up");
    public static readonly CCAnimationData GYM_DOWN_BICYCLE = new CCAnimationData("gym_down", string.Empty, WrapMode.Once, 0.0f, "bicycle@gym_down");
    public static readonly CCAnimationData GYM_RIDING02_BICYCLE = new CCAnimationData("gym_riding02", string.Empty, WrapMode.Once, 0.0f, "bicycle@gym_riding02");
    /// <summary>
    /// Prefix and suffix swap roles between the two sides here. GYM_DUMBBELL_PLAYER has
    /// player@gym_dumbbell, whereas PLAYER_DUMBBELL_GYM has gym@player_dumbbell, with gym before
    /// the @ and player inside the suffix. The field names follow the same swap and end with the
    /// part that comes before the @.
    /// </summary>
    public static readonly CCAnimationData GYM_DUMBBELL_PLAYER = new CCAnimationData("gym_dumbbell", string.Empty, WrapMode.Once, 0.0f, "player@gym_dumbbell");
    public static readonly CCAnimationData PLAYER_DUMBBELL_GYM = new CCAnimationData("player_dumbbell", string.Empty, WrapMode.Once, 0.0f, "gym@player_dumbbell");
    /// <summary>
    /// gym_dumbbell01 is a separate player entry from gym_dumbbell, and this class has no gym@
    /// entry with dumbbell01 in it.
    /// </summary>
    public static readonly CCAnimationData GYM_DUMBBELL01_PLAYER = new CCAnimationData("gym_dumbbell01", string.Empty, WrapMode.Once, 0.0f, "player@gym_dumbbell01");
    /// <summary>
    /// The hula hoop pair breaks the usual shape. The player entry passes gym_hula_hoop, but
    /// GYM_HULA_HOOP passes just gym as its first string and hula_hoop@gym as its fifth, so its
    /// suffix and its first string are both gym.
    /// </summary>
    public static readonly CCAnimationData GYM_HULA_HOOP_PLAYER = new CCAnimationData("gym_hula_hoop", string.Empty, WrapMode.Once, 0.0f, "player@gym_hula_hoop");
    public static readonly CCAnimationData GYM_HULA_HOOP = new CCAnimationData("gym", string.Empty, WrapMode.Once, 0.0f, "hula_hoop@gym");
    /// <summary>
    /// Standby and the three numbered bodybuilding entries for the player prefix each keep the
    /// suffix equal to the first string; the same four appear again for player01 below.
    /// </summary>
    public static readonly CCAnimationData GYM_STANDBY_PLAYER = new CCAnimationData("gym_standby", string.Empty, WrapMode.Once, 0.0f, "player@gym_standby");
    public static readonly CCAnimationData GYM_BODYBUILDING01_PLAYER = new CCAnimationData("gym_bodybuilding01", string.Empty, WrapMode.Once, 0.0f, "player@gym_bodybuilding01");
    public static readonly CCAnimationData GYM_BODYBUILDING02_PLAYER = new CCAnimationData("gym_bodybuilding02", string.Empty, WrapMode.Once, 0.0f, "player@gym_bodybuilding02");
    public static readonly CCAnimationData GYM_BODYBUILDING03_PLAYER = new CCAnimationData("gym_bodybuilding03", string.Empty, WrapMode.Once, 0.0f, "player@gym_bodybuilding03");
    /// <summary>
    /// The player01 gym run repeats the player bicycle, bodybuilding, dumbbell01 and standby
    /// entries with player01@ prefixes. It has no player01 hula hoop entry and no plain
    /// gym_dumbbell entry, so those two exist only for the player prefix.
    /// </summary>
    public static readonly CCAnimationData GYM_BICYCLE_UP_PLAYER01 = new CCAnimationData("gym_bicycle_up", string.Empty, WrapMode.Once, 0.0f, "player01@gym_bicycle_up");
    public static readonly CCAnimationData GYM_BICYCLE_DOWN_PLAYER01 = new CCAnimationData("gym_bicycle_down", string.Empty, WrapMode.Once, 0.0f, "player01@gym_bicycle_down");
    public static readonly CCAnimationData GYM_BICYCLE_RIDING02_PLAYER01 = new CCAnimationData("gym_bicycle_riding02", string.Empty, WrapMode.Once, 0.0f, "player01@gym_bicycle_riding02");
    public static readonly CCAnimationData GYM_BODYBUILDING01_PLAYER01 = new CCAnimationData("gym_bodybuilding01", string.Empty, WrapMode.Once, 0.0f, "player01@gym_bodybuilding01");
    public static readonly CCAnimationData GYM_BODYBUILDING02_PLAYER01 = new CCAnimationData("gym_bodybuilding02", string.Empty, WrapMode.Once, 0.0f, "player01@gym_bodybuilding02");
    public static readonly CCAnimationData GYM_BODYBUILDING03_PLAYER01 = new CCAnimationData("gym_bodybuilding03", string.Empty, WrapMode.Once, 0.0f, "player01@gym_bodybuilding03");
    public static readonly CCAnimationData GYM_DUMBBELL01_PLAYER01 = new CCAnimationData("gym_dumbbell01", string.Empty, WrapMode.Once, 0.0f, "player01@gym_dumbbell01");
    /// <summary>
    /// PLAYER01_DUMBBELL_GYM mirrors PLAYER_DUMBBELL_GYM with gym@player01_dumbbell. Unlike the
    /// bicycle, the gym-side dumbbell entry therefore comes in one version per prefix.
    /// </summary>
    public static readonly CCAnimationData PLAYER01_DUMBBELL_GYM = new CCAnimationData("player01_dumbbell", string.Empty, WrapMode.Once, 0.0f, "gym@player01_dumbbell");
    public static readonly CCAnimationData GYM_STANDBY_PLAYER01 = new CCAnimationData("gym_standby", string.Empty, WrapMode.Once, 0.0f, "player01@gym_standby");
    /// <summary>
    /// The practice kiss run for the player prefix starts with standby and two poses. These pass
    /// string.Empty as the second argument, as nearly every entry in the class does.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_KISS_STANDBY_PLAYER = new CCAnimationData("practice_kiss_standby", string.Empty, WrapMode.Once, 0.0f, "player@practice_kiss_standby");
    public static readonly CCAnimationData PRACTICE_KISS_POSE01_PLAYER = new CCAnimationData("practice_kiss_pose01", string.Empty, WrapMode.Once, 0.0f, "player@practice_kiss_pose01");
    public static readonly CCAnimationData PRACTICE_KISS_POSE02_PLAYER = new CCAnimationData("practice_kiss_pose02", string.Empty, WrapMode.Once, 0.0f, "player@practice_kiss_pose02");
    /// <summary>
    /// These three practice kiss entries (air, pillow and hand) pass a non-empty second string, a
    /// path under sound_effect/. Besides them, only their player01 versions and HAPPY_CUPID pass
    /// anything other than string.Empty there. The silent entries receive string.Empty rather than
    /// null.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_KISS_AIR_PLAYER = new CCAnimationData("practice_kiss_air", "sound_effect/kiss_practice_air", WrapMode.Once, 0.0f, "player@practice_kiss_air");
    public static readonly CCAnimationData PRACTICE_KISS_PILLOW_PLAYER = new CCAnimationData("practice_kiss_pillow", "sound_effect/kiss_practice_pillow", WrapMode.Once, 0.0f, "player@practice_kiss_pillow");
    public static readonly CCAnimationData PRACTICE_KISS_HAND_PLAYER = new CCAnimationData("practice_kiss_hand", "sound_effect/kiss_practice_hand", WrapMode.Once, 0.0f, "player@practice_kiss_hand");
    /// <summary>
    /// PRACTICE_PLAYER_PILLOW puts pillow before the @ and practice_player after it. The player01
    /// version comes after the player01 kiss entries.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_PLAYER_PILLOW = new CCAnimationData("practice_player", string.Empty, WrapMode.Once, 0.0f, "pillow@practice_player");
    /// <summary>
    /// Four camera entries per prefix share the practice_ first strings hand, pillow, air and
    /// standby. The prefix here is camera_player, which itself contains an underscore, so splitting
    /// on _ would not recover it; the @ is the one separator between prefix and suffix in these
    /// fifth strings.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_HAND_CAMERA_PLAYER = new CCAnimationData("practice_hand", string.Empty, WrapMode.Once, 0.0f, "camera_player@practice_hand");
    public static readonly CCAnimationData PRACTICE_PILLOW_CAMERA_PLAYER = new CCAnimationData("practice_pillow", string.Empty, WrapMode.Once, 0.0f, "camera_player@practice_pillow");
    public static readonly CCAnimationData PRACTICE_AIR_CAMERA_PLAYER = new CCAnimationData("practice_air", string.Empty, WrapMode.Once, 0.0f, "camera_player@practice_air");
    public static readonly CCAnimationData PRACTICE_STANDBY_CAMERA_PLAYER = new CCAnimationData("practice_standby", string.Empty, WrapMode.Once, 0.0f, "camera_player@practice_standby");
    /// <summary>
    /// The camera_player01 entries repeat the four camera first strings exactly.
    /// PRACTICE_HAND_CAMERA_PLAYER and PRACTICE_HAND_CAMERA_PLAYER01, for example, differ only in
    /// the prefix of the fifth string.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_HAND_CAMERA_PLAYER01 = new CCAnimationData("practice_hand", string.Empty, WrapMode.Once, 0.0f, "camera_player01@practice_hand");
    public static readonly CCAnimationData PRACTICE_PILLOW_CAMERA_PLAYER01 = new CCAnimationData("practice_pillow", string.Empty, WrapMode.Once, 0.0f, "camera_player01@practice_pillow");
    public static readonly CCAnimationData PRACTICE_AIR_CAMERA_PLAYER01 = new CCAnimationData("practice_air", string.Empty, WrapMode.Once, 0.0f, "camera_player01@practice_air");
    public static readonly CCAnimationData PRACTICE_STANDBY_CAMERA_PLAYER01 = new CCAnimationData("practice_standby", string.Empty, WrapMode.Once, 0.0f, "camera_player01@practice_standby");
    /// <summary>
    /// The player01 practice kiss run follows the order of the player run: standby, pose01, pose02,
    /// then the three entries that carry sound paths.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_KISS_STANDBY_PLAYER01 = new CCAnimationData("practice_kiss_standby", string.Empty, WrapMode.Once, 0.0f, "player01@practice_kiss_standby");
    public static readonly CCAnimationData PRACTICE_KISS_POSE01_PLAYER01 = new CCAnimationData("practice_kiss_pose01", string.Empty, WrapMode.Once, 0.0f, "player01@practice_kiss_pose01");
    public static readonly CCAnimationData PRACTICE_KISS_POSE02_PLAYER01 = new CCAnimationData("practice_kiss_pose02", string.Empty, WrapMode.Once, 0.0f, "player01@practice_kiss_pose02");
    /// <summary>
    /// The player01 sound paths append _b. PRACTICE_KISS_AIR_PLAYER passes
    /// sound_effect/kiss_practice_air and PRACTICE_KISS_AIR_PLAYER01 passes
    /// sound_effect/kiss_practice_air_b, while both pass practice_kiss_air first. The same first
    /// string thus carries two different sound paths depending on which field is chosen.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_KISS_AIR_PLAYER01 = new CCAnimationData("practice_kiss_air", "sound_effect/kiss_practice_air_b", WrapMode.Once, 0.0f, "player01@practice_kiss_air");
    public static readonly CCAnimationData PRACTICE_KISS_PILLOW_PLAYER01 = new CCAnimationData("practice_kiss_pillow", "sound_effect/kiss_practice_pillow_b", WrapMode.Once, 0.0f, "player01@practice_kiss_pillow");
    public static readonly CCAnimationData PRACTICE_KISS_HAND_PLAYER01 = new CCAnimationData("practice_kiss_hand", "sound_effect/kiss_practice_hand_b", WrapMode.Once, 0.0f, "player01@practice_kiss_hand");
    /// <summary>
    /// The player01 pillow entry also uses the pillow@ prefix, with practice_player01 after it. The
    /// two pillow entries therefore share the prefix and differ only in the suffix and the first
    /// string.
    /// </summary>
    public static readonly CCAnimationData PRACTICE_PLAYER01_PILLOW = new CCAnimationData("practice_player01", string.Empty, WrapMode.Once, 0.0f, "pillow@practice_player01");
    /// <summary>
    /// hand01 and hand02 are plain player entries with no player01 or prop counterpart in this
    /// class.
    /// </summary>
    public static readonly CCAnimationData HAND01_PLAYER = new CCAnimationData("hand01", string.Empty, WrapMode.Once, 0.0f, "player@hand01");
    public static readonly CCAnimationData HAND02_PLAYER = new CCAnimationData("hand02", string.Empty, WrapMode.Once, 0.0f, "player@hand02");
    /// <summary>
    /// The cupid entries use a cupid@ prefix. fly_standby and sit_standby each have their own
    /// suffix matching the first string.
    /// </summary>
    public static readonly CCAnimationData FLY_STANDBY_CUPID = new CCAnimationData("fly_standby", string.Empty, WrapMode.Once, 0.0f, "cupid@fly_standby");
    public static readonly CCAnimationData SIT_STANDBY_CUPID = new CCAnimationData("sit_standby", string.Empty, WrapMode.Once, 0.0f, "cupid@sit_standby");
    /// <summary>
    /// fly_start, fly_cycle and fly_end all share the fifth string cupid@fly, so here the fifth
    /// string no longer names a single entry. Anything that needs to tell these three apart has to
    /// read the first string.
    /// </summary>
    public static readonly CCAnimationData FLY_START_CUPID = new CCAnimationData("fly_start", string.Empty, WrapMode.Once, 0.0f, "cupid@fly");
    public static readonly CCAnimationData FLY_CYCLE_CUPID = new CCAnimationData("fly_cycle", string.Empty, WrapMode.Once, 0.0f, "cupid@fly");
    public static readonly CCAnimationData FLY_END_CUPID = new CCAnimationData("fly_end", string.Empty, WrapMode.Once, 0.0f, "cupid@fly");
    /// <summary>
    /// win_start and win_cycle share cupid@win in the same way. WIN01_CUPID has its own
    /// cupid@win01, so win01 is grouped apart from the other two win entries.
    /// </summary>
    public static readonly CCAnimationData WIN_START_CUPID = new CCAnimationData("win_start", string.Empty, WrapMode.Once, 0.0f, "cupid@win");
    public static readonly CCAnimationData WIN_CYCLE_CUPID = new CCAnimationData("win_cycle", string.Empty, WrapMode.Once, 0.0f, "cupid@win");
    public static readonly CCAnimationData WIN01_CUPID = new CCAnimationData("win01", string.Empty, WrapMode.Once, 0.0f, "cupid@win01");
    /// <summary>
    /// HAPPY_CUPID is the one cupid entry with a sound path. That path, sound_effect/cupid@happy,
    /// contains an @ like the fifth strings do, so a text search for prefix@ pairs also turns up
    /// this second argument.
    /// </summary>
    public static readonly CCAnimationData HAPPY_CUPID = new CCAnimationData("happy", "sound_effect/cupid@happy", WrapMode.Once, 0.0f, "cupid@happy");
    /// <summary>
    /// defeated_start and defeated_standby share cupid@defeated, just as the fly and win entries
    /// share theirs.
    /// </summary>
    public static readonly CCAnimationData DEFEATED_START_CUPID = new CCAnimationData("defeated_start", string.Empty, WrapMode.Once, 0.0f, "cupid@defeated");
    public static readonly CCAnimationData DEFEATED_STANDBY_CUPID = new CCAnimationData("defeated_standby", string.Empty, WrapMode.Once, 0.0f, "cupid@defeated");
    /// <summary>
    /// Cupid pose01 to pose03 keep the one-suffix-per-entry shape.
    /// </summary>
    public static readonly CCAnimationData POSE01_CUPID = new CCAnimationData("pose01", string.Empty, WrapMode.Once, 0.0f, "cupid@pose01");
    public static readonly CCAnimationData POSE02_CUPID = new CCAnimationData("pose02", string.Empty, WrapMode.Once, 0.0f, "cupid@pose02");
    public static readonly CCAnimationData POSE03_CUPID = new CCAnimationData("pose03", string.Empty, WrapMode.Once, 0.0f, "cupid@pose03");
    /// <summary>
    /// archery, rocket, darts, stick and slingshot are five single cupid entries. Each has a cupid@
    /// suffix equal to its first string and no prop entry beside it.
    /// </summary>
    public static readonly CCAnimationData ARCHERY_CUPID = new CCAnimationData("archery", string.Empty, WrapMode.Once, 0.0f, "cupid@archery");
    public static readonly CCAnimationData ROCKET_CUPID = new CCAnimationData("rocket", string.Empty, WrapMode.Once, 0.0f, "cupid@rocket");
    public static readonly CCAnimationData DARTS_CUPID = new CCAnimationData("darts", string.Empty, WrapMode.Once, 0.0f, "cupid@darts");
    public static readonly CCAnimationData STICK_CUPID = new CCAnimationData("stick", string.Empty, WrapMode.Once, 0.0f, "cupid@stick");
    public static readonly CCAnimationData SLINGSHOT_CUPID = new CCAnimationData("slingshot", string.Empty, WrapMode.Once, 0.0f, "cupid@slingshot");
    /// <summary>
    /// The photo entries for the player prefix are three poses and a standby, each with its own
    /// suffix.
    /// </summary>
    public static readonly CCAnimationData PHOTO_POSE01_PLAYER = new CCAnimationData("photo_pose01", string.Empty, WrapMode.Once, 0.0f, "player@photo_pose01");
    public static readonly CCAnimationData PHOTO_POSE02_PLAYER = new CCAnimationData("photo_pose02", string.Empty, WrapMode.Once, 0.0f, "player@photo_pose02");
    public static readonly CCAnimationData PHOTO_POSE03_PLAYER = new CCAnimationData("photo_pose03", string.Empty, WrapMode.Once, 0.0f, "player@photo_pose03");
    public static readonly CCAnimationData PHOTO_STANDBY_PLAYER = new CCAnimationData("photo_standby", string.Empty, WrapMode.Once, 0.0f, "player@photo_standby");
    /// <summary>
    /// Each photo pose has parallel entries on other owners. PHOTO_POSE01_PLAYER passes
    /// photo_pose01 with player@photo_pose01, while PLAYER_PHOTO_POSE01_CAM passes
    /// player_photo_pose01 with cam@player_photo_pose01. The cam side adds player_ to its first
    /// string, so the two first strings differ.
    /// </summary>
    public static readonly CCAnimationData PLAYER_PHOTO_POSE01_CAM = new CCAnimationData("player_photo_pose01", string.Empty, WrapMode.Once, 0.0f, "cam@player_photo_pose01");
    public static readonly CCAnimationData PLAYER_PHOTO_POSE02_CAM = new CCAnimationData("player_photo_pose02", string.Empty, WrapMode.Once, 0.0f, "cam@player_photo_pose02");
    public static readonly CCAnimationData PLAYER_PHOTO_POSE03_CAM = new CCAnimationData("player_photo_pose03", string.Empty, WrapMode.Once, 0.0f, "cam@player_photo_pose03");
    public static readonly CCAnimationData PLAYER_PHOTO_STANDBY_CAM = new CCAnimationData("player_photo_standby", string.Empty, WrapMode.Once, 0.0f, "cam@player_photo_standby");
    /// <summary>
    /// The phone entries use the same first strings as the cam ones but a phone@ prefix, and they
    /// cover pose01 to pose03 only. There is a cam standby field but no phone standby field.
    /// </summary>
    public static readonly CCAnimationData PLAYER_PHOTO_POSE01_PHONE = new CCAnimationData("player_photo_pose01", string.Empty, WrapMode.Once, 0.0f, "phone@player_photo_pose01");
    public static readonly CCAnimationData PLAYER_PHOTO_POSE02_PHONE = new CCAnimationData("player_photo_pose02", string.Empty, WrapMode.Once, 0.0f, "phone@player_photo_pose02");
    public static readonly CCAnimationData PLAYER_PHOTO_POSE03_PHONE = new CCAnimationData("player_photo_pose03", string.Empty, WrapMode.Once, 0.0f, "phone@player_photo_pose03");
    /// <summary>
    /// The player01 photo run copies the player run with player01@ prefixes.
    /// </summary>
    public static readonly CCAnimationData PHOTO_POSE01_PLAYER01 = new CCAnimationData("photo_pose01", string.Empty, WrapMode.Once, 0.0f, "player01@photo_pose01");
    public static readonly CCAnimationData PHOTO_POSE02_PLAYER01 = new CCAnimationData("photo_pose02", string.Empty, WrapMode.Once, 0.0f, "player01@photo_pose02");
    public static readonly CCAnimationData PHOTO_POSE03_PLAYER01 = new CCAnimationData("photo_pose03", string.Empty, WrapMode.Once, 0.0f, "player01@photo_pose03");
    public static readonly CCAnimationData PHOTO_STANDBY_PLAYER01 = new CCAnimationData("photo_standby", string.Empty, WrapMode.Once, 0.0f, "player01@photo_standby");
    /// <summary>
    /// The cam entries for player01 carry player01 inside both the first string and the suffix, as
    /// in player01_photo_pose01 with cam@player01_photo_pose01, rather than in the prefix. The
    /// prefix stays cam for both players.
    /// </summary>
    public static readonly CCAnimationData PLAYER01_PHOTO_POSE01_CAM = new CCAnimationData("player01_photo_pose01", string.Empty, WrapMode.Once, 0.0f, "cam@player01_photo_pose01");
    public static readonly CCAnimationData PLAYER01_PHOTO_POSE02_CAM = new CCAnimationData("player01_photo_pose02", string.Empty, WrapMode.Once, 0.0f, "cam@player01_photo_pose02");
    public static readonly CCAnimationData PLAYER01_PHOTO_POSE03_CAM = new CCAnimationData("player01_photo_pose03", string.Empty, WrapMode.Once, 0.0f, "cam@player01_photo_pose03");
    public static readonly CCAnimationData PLAYER01_PHOTO_STANDBY_CAM = new CCAnimationData("player01_photo_standby", string.Empty, WrapMode.Once, 0.0f, "cam@player01_photo_standby");
    /// <summary>
    /// The phone entries for player01 follow the cam ones the same way: they keep phone as the
    /// prefix and again stop at pose03.
    /// </summary>
    public static readonly CCAnimationData PLAYER01_PHOTO_POSE01_PHONE = new CCAnimationData("player01_photo_pose01", string.Empty, WrapMode.Once, 0.0f, "phone@player01_photo_pose01");
    public static readonly CCAnimationData PLAYER01_PHOTO_POSE02_PHONE = new CCAnimationData("player01_photo_pose02", string.Empty, WrapMode.Once, 0.0f, "phone@player01_photo_pose02");
    public static readonly CCAnimationData PLAYER01_PHOTO_POSE03_PHONE = new CCAnimationData("player01_photo_pose03", string.Empty, WrapMode.Once, 0.0f, "phone@player01_photo_pose03");
    /// <summary>
    /// date_kiss01 for the player prefix runs standby, two poses, start, cycle and turn, each with
    /// a suffix equal to its first string.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_STANDBY_PLAYER = new CCAnimationData("date_kiss01_standby", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_standby");
    public static readonly CCAnimationData DATE_KISS01_POSE01_PLAYER = new CCAnimationData("date_kiss01_pose01", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_pose01");
    public static readonly CCAnimationData DATE_KISS01_POSE02_PLAYER = new CCAnimationData("date_kiss01_pose02", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_pose02");
    /// <summary>
    /// start, cycle and turn are plain entries here, and each appears again later in _less and
    /// _main forms for both prefixes. That gives three fields per step and prefix, all passing
    /// different first strings.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_START_PLAYER = new CCAnimationData("date_kiss01_start", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_start");
    public static readonly CCAnimationData DATE_KISS01_CYCLE_PLAYER = new CCAnimationData("date_kiss01_cycle", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_cycle");
    public static readonly CCAnimationData DATE_KISS01_TURN_PLAYER = new CCAnimationData("date_kiss01_turn", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_turn");
    /// <summary>
    /// Seven flirt variants follow in a fixed order (chocolate, flower, handkiss, ice, airkiss,
    /// handinhand, embarrassed), plus an embarrassed_cycle entry. The same order recurs for
    /// player01 and for date_kiss02.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_CHOCOLATE_PLAYER = new CCAnimationData("date_kiss01_flirt_chocolate", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_chocolate");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_FLOWER_PLAYER = new CCAnimationData("date_kiss01_flirt_flower", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_flower");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDKISS_PLAYER = new CCAnimationData("date_kiss01_flirt_handkiss", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_handkiss");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_ICE_PLAYER = new CCAnimationData("date_kiss01_flirt_ice", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_ice");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_AIRKISS_PLAYER = new CCAnimationData("date_kiss01_flirt_airkiss", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_airkiss");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDINHAND_PLAYER = new CCAnimationData("date_kiss01_flirt_handinhand", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_handinhand");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_PLAYER = new CCAnimationData("date_kiss01_flirt_embarrassed", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_embarrassed");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_CYCLE_PLAYER = new CCAnimationData("date_kiss01_flirt_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_embarrassed_cycle");
    /// <summary>
    /// turnback closes the player date_kiss01 run. Like turn, it has a player01 twin below with the
    /// same first string.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_TURNBACK_PLAYER = new CCAnimationData("date_kiss01_turnback", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_turnback");
    /// <summary>
    /// The player01 date_kiss01 run repeats the player run entry for entry with player01@ prefixes.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_STANDBY_PLAYER01 = new CCAnimationData("date_kiss01_standby", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_standby");
    public static readonly CCAnimationData DATE_KISS01_POSE01_PLAYER01 = new CCAnimationData("date_kiss01_pose01", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_pose01");
    public static readonly CCAnimationData DATE_KISS01_POSE02_PLAYER01 = new CCAnimationData("date_kiss01_pose02", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_pose02");
    /// <summary>
    /// PLAYER01_DATE_KISS01_POSE02_PHONE is the only phone entry in the date_kiss01 blocks. Like
    /// the photo phone entries, it puts player01 inside its first string and suffix, and this class
    /// has no player version of it.
    /// </summary>
    public static readonly CCAnimationData PLAYER01_DATE_KISS01_POSE02_PHONE = new CCAnimationData("player01_date_kiss01_pose02", string.Empty, WrapMode.Once, 0.0f, "phone@player01_date_kiss01_pose02");
    public static readonly CCAnimationData DATE_KISS01_START_PLAYER01 = new CCAnimationData("date_kiss01_start", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_start");
    public static readonly CCAnimationData DATE_KISS01_CYCLE_PLAYER01 = new CCAnimationData("date_kiss01_cycle", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_cycle");
    public static readonly CCAnimationData DATE_KISS01_TURN_PLAYER01 = new CCAnimationData("date_kiss01_turn", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_turn");
    /// <summary>
    /// The player01 flirt variants come in the same order as the player ones.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_CHOCOLATE_PLAYER01 = new CCAnimationData("date_kiss01_flirt_chocolate", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_chocolate");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_FLOWER_PLAYER01 = new CCAnimationData("date_kiss01_flirt_flower", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_flower");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDKISS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_handkiss", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_handkiss");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_ICE_PLAYER01 = new CCAnimationData("date_kiss01_flirt_ice", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_ice");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_AIRKISS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_airkiss", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_airkiss");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDINHAND_PLAYER01 = new CCAnimationData("date_kiss01_flirt_handinhand", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_handinhand");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_PLAYER01 = new CCAnimationData("date_kiss01_flirt_embarrassed", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_embarrassed");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_CYCLE_PLAYER01 = new CCAnimationData("date_kiss01_flirt_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_embarrassed_cycle");
    public static readonly CCAnimationData DATE_KISS01_TURNBACK_PLAYER01 = new CCAnimationData("date_kiss01_turnback", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_turnback");
    /// <summary>
    /// Three prop entries share the first string date_kiss01_flirt and differ only in the prefix:
    /// chololate, flower and ice. The prop prefix reads chololate in both the field name and the
    /// fifth string, while the player fields read chocolate, so a text search for either spelling
    /// alone finds only one of the two sets.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_CHOLOLATE = new CCAnimationData("date_kiss01_flirt", string.Empty, WrapMode.Once, 0.0f, "chololate@date_kiss01_flirt");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_FLOWER = new CCAnimationData("date_kiss01_flirt", string.Empty, WrapMode.Once, 0.0f, "flower@date_kiss01_flirt");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_ICE = new CCAnimationData("date_kiss01_flirt", string.Empty, WrapMode.Once, 0.0f, "ice@date_kiss01_flirt");
    /// <summary>
    /// date_kiss02 for the player prefix follows the date_kiss01 layout exactly, with 02 in place
    /// of 01 in every string.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS02_STANDBY_PLAYER = new CCAnimationData("date_kiss02_standby", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_standby");
    public static readonly CCAnimationData DATE_KISS02_POSE01_PLAYER = new CCAnimationData("date_kiss02_pose01", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_pose01");
    public static readonly CCAnimationData DATE_KISS02_POSE02_PLAYER = new CCAnimationData("date_kiss02_pose02", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_pose02");
    public static readonly CCAnimationData DATE_KISS02_START_PLAYER = new CCAnimationData("date_kiss02_start", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_start");
    public static readonly CCAnimationData DATE_KISS02_CYCLE_PLAYER = new CCAnimationData("date_kiss02_cycle", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_cycle");
    public static readonly CCAnimationData DATE_KISS02_TURN_PLAYER = new CCAnimationData("date_kiss02_turn", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_turn");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_CHOCOLATE_PLAYER = new CCAnimationData("date_kiss02_flirt_chocolate", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_chocolate");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_FLOWER_PLAYER = new CCAnimationData("date_kiss02_flirt_flower", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_flower");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_HANDKISS_PLAYER = new CCAnimationData("date_kiss02_flirt_handkiss", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_handkiss");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_ICE_PLAYER = new CCAnimationData("date_kiss02_flirt_ice", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_ice");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_AIRKISS_PLAYER = new CCAnimationData("date_kiss02_flirt_airkiss", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_airkiss");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_HANDINHAND_PLAYER = new CCAnimationData("date_kiss02_flirt_handinhand", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_handinhand");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_PLAYER = new CCAnimationData("date_kiss02_flirt_embarrassed", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_embarrassed");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_CYCLE_PLAYER = new CCAnimationData("date_kiss02_flirt_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_flirt_embarrassed_cycle");
    public static readonly CCAnimationData DATE_KISS02_TURNBACK_PLAYER = new CCAnimationData("date_kiss02_turnback", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss02_turnback");
    /// <summary>
    /// The player01 date_kiss02 run matches the player one. Unlike date_kiss01, it has no phone
    /// entry among its poses.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS02_STANDBY_PLAYER01 = new CCAnimationData("date_kiss02_standby", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_standby");
    public static readonly CCAnimationData DATE_KISS02_POSE01_PLAYER01 = new CCAnimationData("date_kiss02_pose01", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_pose01");
    public static readonly CCAnimationData DATE_KISS02_POSE02_PLAYER01 = new CCAnimationData("date_kiss02_pose02", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_pose02");
    public static readonly CCAnimationData DATE_KISS02_START_PLAYER01 = new CCAnimationData("date_kiss02_start", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_start");
    public static readonly CCAnimationData DATE_KISS02_CYCLE_PLAYER01 = new CCAnimationData("date_kiss02_cycle", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_cycle");
    public static readonly CCAnimationData DATE_KISS02_TURN_PLAYER01 = new CCAnimationData("date_kiss02_turn", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_turn");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_CHOCOLATE_PLAYER01 = new CCAnimationData("date_kiss02_flirt_chocolate", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_chocolate");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_FLOWER_PLAYER01 = new CCAnimationData("date_kiss02_flirt_flower", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_flower");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_HANDKISS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_handkiss", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_handkiss");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_ICE_PLAYER01 = new CCAnimationData("date_kiss02_flirt_ice", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_ice");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_AIRKISS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_airkiss", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_airkiss");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_HANDINHAND_PLAYER01 = new CCAnimationData("date_kiss02_flirt_handinhand", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_handinhand");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_PLAYER01 = new CCAnimationData("date_kiss02_flirt_embarrassed", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_embarrassed");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_CYCLE_PLAYER01 = new CCAnimationData("date_kiss02_flirt_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_embarrassed_cycle");
    public static readonly CCAnimationData DATE_KISS02_TURNBACK_PLAYER01 = new CCAnimationData("date_kiss02_turnback", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_turnback");
    /// <summary>
    /// The date_kiss02 props mirror the date_kiss01 ones: a single first string, date_kiss02_flirt,
    /// under the prefixes chololate, flower and ice.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS02_FLIRT_CHOLOLATE = new CCAnimationData("date_kiss02_flirt", string.Empty, WrapMode.Once, 0.0f, "chololate@date_kiss02_flirt");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_FLOWER = new CCAnimationData("date_kiss02_flirt", string.Empty, WrapMode.Once, 0.0f, "flower@date_kiss02_flirt");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_ICE = new CCAnimationData("date_kiss02_flirt", string.Empty, WrapMode.Once, 0.0f, "ice@date_kiss02_flirt");
    /// <summary>
    /// From here the player01 date_kiss01 steps appear again in pairs whose first strings end in
    /// _less and _main. For example, DATE_KISS01_CYCLE_LESS_PLAYER01 passes date_kiss01_cycle_less
    /// and DATE_KISS01_CYCLE_MAIN_PLAYER01 passes date_kiss01_cycle_main. These are separate fields
    /// from the plain DATE_KISS01_CYCLE_PLAYER01, and all three exist side by side.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_CYCLE_LESS_PLAYER01 = new CCAnimationData("date_kiss01_cycle_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_cycle_less");
    public static readonly CCAnimationData DATE_KISS01_CYCLE_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_cycle_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_cycle_main");
    public static readonly CCAnimationData DATE_KISS01_START_LESS_PLAYER01 = new CCAnimationData("date_kiss01_start_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_start_less");
    public static readonly CCAnimationData DATE_KISS01_START_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_start_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_start_main");
    public static readonly CCAnimationData DATE_KISS01_TURN_LESS_PLAYER01 = new CCAnimationData("date_kiss01_turn_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_turn_less");
    public static readonly CCAnimationData DATE_KISS01_TURN_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_turn_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_turn_main");
    public static readonly CCAnimationData DATE_KISS01_TURNBACK_LESS_PLAYER01 = new CCAnimationData("date_kiss01_turnback_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_turnback_less");
    public static readonly CCAnimationData DATE_KISS01_TURNBACK_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_turnback_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_turnback_main");
    /// <summary>
    /// The flirt pairs cover airkiss, chocolate, embarrassed, embarrassed_cycle, flower,
    /// handinhand, ice and kisshand. Here they are listed in alphabetical order rather than the
    /// order of the plain flirt block.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_AIRKISS_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_airkiss_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_airkiss_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_AIRKISS_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_airkiss_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_airkiss_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_CHOCOLATE_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_chocolate_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_chocolate_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_CHOCOLATE_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_chocolate_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_chocolate_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_embarrassed_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_embarrassed_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_embarrassed_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_embarrassed_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_CYCLE_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_embarrassed_cycle_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_embarrassed_cycle_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_CYCLE_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_embarrassed_cycle_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_embarrassed_cycle_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_FLOWER_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_flower_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_flower_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_FLOWER_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_flower_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_flower_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDINHAND_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_handinhand_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_handinhand_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDINHAND_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_handinhand_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_handinhand_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_ICE_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_ice_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_ice_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_ICE_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_ice_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_ice_main");
    /// <summary>
    /// This pair spells the variant kisshand, while the plain player01 block spells it handkiss, so
    /// a search for one name does not reach the other.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_KISSHAND_LESS_PLAYER01 = new CCAnimationData("date_kiss01_flirt_kisshand_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_kisshand_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_KISSHAND_MAIN_PLAYER01 = new CCAnimationData("date_kiss01_flirt_kisshand_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss01_flirt_kisshand_main");
    /// <summary>
    /// Three boyboy prop entries share the first string date_kiss01_flirt_main and differ only by
    /// prefix: chocolate_boyboy, fower_boyboy and ice_boyboy. These prefixes contain an underscore,
    /// so only the @ splits their fifth strings reliably.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_MAIN_CHOCOLATE_BOYBOY = new CCAnimationData("date_kiss01_flirt_main", string.Empty, WrapMode.Once, 0.0f, "chocolate_boyboy@date_kiss01_flirt_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_MAIN_FOWER_BOYBOY = new CCAnimationData("date_kiss01_flirt_main", string.Empty, WrapMode.Once, 0.0f, "fower_boyboy@date_kiss01_flirt_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_MAIN_ICE_BOYBOY = new CCAnimationData("date_kiss01_flirt_main", string.Empty, WrapMode.Once, 0.0f, "ice_boyboy@date_kiss01_flirt_main");
    /// <summary>
    /// The player01 date_kiss02 _less and _main pairs follow the date_kiss01 pairs one for one,
    /// including the kisshand spelling.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS02_CYCLE_LESS_PLAYER01 = new CCAnimationData("date_kiss02_cycle_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_cycle_less");
    public static readonly CCAnimationData DATE_KISS02_CYCLE_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_cycle_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_cycle_main");
    public static readonly CCAnimationData DATE_KISS02_START_LESS_PLAYER01 = new CCAnimationData("date_kiss02_start_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_start_less");
    public static readonly CCAnimationData DATE_KISS02_START_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_start_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_start_main");
    public static readonly CCAnimationData DATE_KISS02_TURN_LESS_PLAYER01 = new CCAnimationData("date_kiss02_turn_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_turn_less");
    public static readonly CCAnimationData DATE_KISS02_TURN_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_turn_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_turn_main");
    public static readonly CCAnimationData DATE_KISS02_TURNBACK_LESS_PLAYER01 = new CCAnimationData("date_kiss02_turnback_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_turnback_less");
    public static readonly CCAnimationData DATE_KISS02_TURNBACK_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_turnback_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_turnback_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_AIRKISS_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_airkiss_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_airkiss_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_AIRKISS_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_airkiss_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_airkiss_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_CHOCOLATE_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_chocolate_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_chocolate_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_CHOCOLATE_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_chocolate_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_chocolate_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_embarrassed_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_embarrassed_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_embarrassed_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_embarrassed_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_CYCLE_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_embarrassed_cycle_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_embarrassed_cycle_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_EMBARRASSED_CYCLE_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_embarrassed_cycle_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_embarrassed_cycle_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_FLOWER_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_flower_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_flower_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_FLOWER_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_flower_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_flower_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_HANDINHAND_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_handinhand_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_handinhand_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_HANDINHAND_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_handinhand_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_handinhand_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_ICE_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_ice_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_ice_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_ICE_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_ice_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_ice_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_KISSHAND_LESS_PLAYER01 = new CCAnimationData("date_kiss02_flirt_kisshand_less", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_kisshand_less");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_KISSHAND_MAIN_PLAYER01 = new CCAnimationData("date_kiss02_flirt_kisshand_main", string.Empty, WrapMode.Once, 0.0f, "player01@date_kiss02_flirt_kisshand_main");
    /// <summary>
    /// The date_kiss02 boyboy props reuse the three prefixes, with date_kiss02_flirt_main as their
    /// shared first string.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS02_FLIRT_MAIN_CHOCOLATE_BOYBOY = new CCAnimationData("date_kiss02_flirt_main", string.Empty, WrapMode.Once, 0.0f, "chocolate_boyboy@date_kiss02_flirt_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_MAIN_FOWER_BOYBOY = new CCAnimationData("date_kiss02_flirt_main", string.Empty, WrapMode.Once, 0.0f, "fower_boyboy@date_kiss02_flirt_main");
    public static readonly CCAnimationData DATE_KISS02_FLIRT_MAIN_ICE_BOYBOY = new CCAnimationData("date_kiss02_flirt_main", string.Empty, WrapMode.Once, 0.0f, "ice_boyboy@date_kiss02_flirt_main");
    /// <summary>
    /// A player-prefix set of _less and _main entries for date_kiss01 follows, listed as turn,
    /// start, cycle, turnback and then the flirts. This class has no matching player set for
    /// date_kiss02.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_TURN_LESS_PLAYER = new CCAnimationData("date_kiss01_turn_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_turn_less");
    public static readonly CCAnimationData DATE_KISS01_TURN_MAIN_PLAYER = new CCAnimationData("date_kiss01_turn_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_turn_main");
    public static readonly CCAnimationData DATE_KISS01_START_LESS_PLAYER = new CCAnimationData("date_kiss01_start_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_start_less");
    public static readonly CCAnimationData DATE_KISS01_START_MAIN_PLAYER = new CCAnimationData("date_kiss01_start_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_start_main");
    public static readonly CCAnimationData DATE_KISS01_CYCLE_LESS_PLAYER = new CCAnimationData("date_kiss01_cycle_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_cycle_less");
    public static readonly CCAnimationData DATE_KISS01_CYCLE_MAIN_PLAYER = new CCAnimationData("date_kiss01_cycle_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_cycle_main");
    public static readonly CCAnimationData DATE_KISS01_TURNBACK_LESS_PLAYER = new CCAnimationData("date_kiss01_turnback_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_turnback_less");
    public static readonly CCAnimationData DATE_KISS01_TURNBACK_MAIN_PLAYER = new CCAnimationData("date_kiss01_turnback_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_turnback_main");
    /// <summary>
    /// Among the player embarrassed entries, plain embarrassed has only a _less field, while
    /// embarrassed_cycle has both _less and _main.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_embarrassed_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_embarrassed_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_CYCLE_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_embarrassed_cycle_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_embarrassed_cycle_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_EMBARRASSED_CYCLE_MAIN_PLAYER = new CCAnimationData("date_kiss01_flirt_embarrassed_cycle_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_embarrassed_cycle_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_AIRKISS_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_airkiss_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_airkiss_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_AIRKISS_MAIN_PLAYER = new CCAnimationData("date_kiss01_flirt_airkiss_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_airkiss_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_CHOCOLATE_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_chocolate_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_chocolate_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_CHOCOLATE_MAIN_PLAYER = new CCAnimationData("date_kiss01_flirt_chocolate_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_chocolate_main");
    /// <summary>
    /// Props are interleaved with the player pairs here. After each chocolate, flower and ice pair
    /// comes a prop whose first string is date_kiss01_flirt_main, the same first string as the
    /// boyboy props, but whose prefix is chololate, flower or ice. Only the fifth strings separate
    /// the two sets, for example chololate@date_kiss01_flirt_main against
    /// chocolate_boyboy@date_kiss01_flirt_main.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_MAIN_CHOLOLATE = new CCAnimationData("date_kiss01_flirt_main", string.Empty, WrapMode.Once, 0.0f, "chololate@date_kiss01_flirt_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_FLOWER_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_flower_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_flower_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_FLOWER_MAIN_PLAYER = new CCAnimationData("date_kiss01_flirt_flower_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_flower_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_MAIN_FLOWER = new CCAnimationData("date_kiss01_flirt_main", string.Empty, WrapMode.Once, 0.0f, "flower@date_kiss01_flirt_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_ICE_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_ice_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_ice_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_ICE_MAIN_PLAYER = new CCAnimationData("date_kiss01_flirt_ice_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_ice_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_MAIN_ICE = new CCAnimationData("date_kiss01_flirt_main", string.Empty, WrapMode.Once, 0.0f, "ice@date_kiss01_flirt_main");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDINHAND_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_handinhand_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_handinhand_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDINHAND_MAIN_PLAYER = new CCAnimationData("date_kiss01_flirt_handinhand_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_handinhand_main");
    /// <summary>
    /// The player pairs use handkiss, not kisshand, for this variant, matching the plain player
    /// block.
    /// </summary>
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDKISS_LESS_PLAYER = new CCAnimationData("date_kiss01_flirt_handkiss_less", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_handkiss_less");
    public static readonly CCAnimationData DATE_KISS01_FLIRT_HANDKISS_MAIN_PLAYER = new CCAnimationData("date_kiss01_flirt_handkiss_main", string.Empty, WrapMode.Once, 0.0f, "player@date_kiss01_flirt_handkiss_main");
    /// <summary>
    /// The calling entries for the boy@ prefix all share boy@date_phone, so six entries carry one
    /// fifth string. They differ only in their first strings: calling_cycle, calling_pose,
    /// calling_turn, calling_observer_cycle, calling_catch_cycle and date_phone.
    /// </summary>
    public static readonly CCAnimationData CALLING_CYCLE_BOY = new CCAnimationData("calling_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@date_phone");
    public static readonly CCAnimationData CALLING_POSE_BOY = new CCAnimationData("calling_pose", string.Empty, WrapMode.Once, 0.0f, "boy@date_phone");
    public static readonly CCAnimationData CALLING_TURN_BOY = new CCAnimationData("calling_turn", string.Empty, WrapMode.Once, 0.0f, "boy@date_phone");
    public static readonly CCAnimationData CALLING_OBSERVER_CYCLE_BOY = new CCAnimationData("calling_observer_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@date_phone");
    public static readonly CCAnimationData CALLING_CATCH_CYCLE_BOY = new CCAnimationData("calling_catch_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@date_phone");
    /// <summary>
    /// DATE_PHONE_BOY is the only entry of the six whose first string, date_phone, equals the
    /// suffix of the shared fifth string.
    /// </summary>
    public static readonly CCAnimationData DATE_PHONE_BOY = new CCAnimationData("date_phone", string.Empty, WrapMode.Once, 0.0f, "boy@date_phone");
    /// <summary>
    /// The date@ side mirrors the boy side with prefix and suffix swapped: date@boy_phone against
    /// boy@date_phone. The five calling first strings are identical, and boy_phone plays the role
    /// that date_phone plays on the boy side.
    /// </summary>
    public static readonly CCAnimationData CALLING_CYCLE_DATE = new CCAnimationData("calling_cycle", string.Empty, WrapMode.Once, 0.0f, "date@boy_phone");
    public static readonly CCAnimationData CALLING_POSE_DATE = new CCAnimationData("calling_pose", string.Empty, WrapMode.Once, 0.0f, "date@boy_phone");
    public static readonly CCAnimationData CALLING_TURN_DATE = new CCAnimationData("calling_turn", string.Empty, WrapMode.Once, 0.0f, "date@boy_phone");
    public static readonly CCAnimationData CALLING_OBSERVER_CYCLE_DATE = new CCAnimationData("calling_observer_cycle", string.Empty, WrapMode.Once, 0.0f, "date@boy_phone");
    public static readonly CCAnimationData CALLING_CATCH_CYCLE_DATE = new CCAnimationData("calling_catch_cycle", string.Empty, WrapMode.Once, 0.0f, "date@boy_phone");
    public static readonly CCAnimationData BOY_PHONE_DATE = new CCAnimationData("boy_phone", string.Empty, WrapMode.Once, 0.0f, "date@boy_phone");
    /// <summary>
    /// The cheers entries follow the same two-sided scheme, with brittany@date_cheers for one owner
    /// and date@brittany_cheers for the other. The brittany side has six entries including
    /// cheers_catch; the date side has five and no cheers_catch field.
    /// </summary>
    public static readonly CCAnimationData CHEERS_POSE1_BRITTANY = new CCAnimationData("cheers_pose1", string.Empty, WrapMode.Once, 0.0f, "brittany@date_cheers");
    public static readonly CCAnimationData CHEERS_POSE2_BRITTANY = new CCAnimationData("cheers_pose2", string.Empty, WrapMode.Once, 0.0f, "brittany@date_cheers");
    public static readonly CCAnimationData CHEERS_TURN_BRITTANY = new CCAnimationData("cheers_turn", string.Empty, WrapMode.Once, 0.0f, "brittany@date_cheers");
    public static readonly CCAnimationData CHEERS_OBSERVER_BRITTANY = new CCAnimationData("cheers_observer", string.Empty, WrapMode.Once, 0.0f, "brittany@date_cheers");
    public static readonly CCAnimationData DATE_CHEERS_BRITTANY = new CCAnimationData("date_cheers", string.Empty, WrapMode.Once, 0.0f, "brittany@date_cheers");
    public static readonly CCAnimationData CHEERS_CATCH_BRITTANY = new CCAnimationData("cheers_catch", string.Empty, WrapMode.Once, 0.0f, "brittany@date_cheers");
    /// <summary>
    /// The date side passes cheers_pose1, cheers_pose2, cheers_turn, cheers_observer and
    /// brittany_cheers. The last matches its own suffix, as DATE_CHEERS_BRITTANY does on the other
    /// side.
    /// </summary>
    public static readonly CCAnimationData CHEERS_POSE1_DATE = new CCAnimationData("cheers_pose1", string.Empty, WrapMode.Once, 0.0f, "date@brittany_cheers");
    public static readonly CCAnimationData CHEERS_POSE2_DATE = new CCAnimationData("cheers_pose2", string.Empty, WrapMode.Once, 0.0f, "date@brittany_cheers");
    public static readonly CCAnimationData CHEERS_TURN_DATE = new CCAnimationData("cheers_turn", string.Empty, WrapMode.Once, 0.0f, "date@brittany_cheers");
    public static readonly CCAnimationData CHEERS_OBSERVER_DATE = new CCAnimationData("cheers_observer", string.Empty, WrapMode.Once, 0.0f, "date@brittany_cheers");
    public static readonly CCAnimationData BRITTANY_CHEERS_DATE = new CCAnimationData("brittany_cheers", string.Empty, WrapMode.Once, 0.0f, "date@brittany_cheers");
    /// <summary>
    /// The walk entries come in two owners sharing the first strings walk, turn2pose,
    /// turn2observer, observer, turn2walk and catch, with brittany@date_walk and date@brittany_walk
    /// swapping prefix and suffix. Unlike cheers, both sides have a catch entry, and neither side
    /// has an entry whose first string equals its suffix.
    /// </summary>
    public static readonly CCAnimationData WALK_BRITTANY = new CCAnimationData("walk", string.Empty, WrapMode.Once, 0.0f, "brittany@date_walk");
    public static readonly CCAnimationData TURN2POSE_BRITTANY = new CCAnimationData("turn2pose", string.Empty, WrapMode.Once, 0.0f, "brittany@date_walk");
    public static readonly CCAnimationData TURN2OBSERVER_BRITTANY = new CCAnimationData("turn2observer", string.Empty, WrapMode.Once, 0.0f, "brittany@date_walk");
    public static readonly CCAnimationData OBSERVER_BRITTANY = new CCAnimationData("observer", string.Empty, WrapMode.Once, 0.0f, "brittany@date_walk");
    public static readonly CCAnimationData TURN2WALK_BRITTANY = new CCAnimationData("turn2walk", string.Empty, WrapMode.Once, 0.0f, "brittany@date_walk");
    public static readonly CCAnimationData CATCH_BRITTANY = new CCAnimationData("catch", string.Empty, WrapMode.Once, 0.0f, "brittany@date_walk");
    /// <summary>
    /// The six date@brittany_walk entries pair one for one with the six above by first string.
    /// </summary>
    public static readonly CCAnimationData WALK_DATE = new CCAnimationData("walk", string.Empty, WrapMode.Once, 0.0f, "date@brittany_walk");
    public static readonly CCAnimationData TURN2POSE_DATE = new CCAnimationData("turn2pose", string.Empty, WrapMode.Once, 0.0f, "date@brittany_walk");
    public static readonly CCAnimationData TURN2OBSERVER_DATE = new CCAnimationData("turn2observer", string.Empty, WrapMode.Once, 0.0f, "date@brittany_walk");
    public static readonly CCAnimationData OBSERVER_DATE = new CCAnimationData("observer", string.Empty, WrapMode.Once, 0.0f, "date@brittany_walk");
    public static readonly CCAnimationData TURN2WALK_DATE = new CCAnimationData("turn2walk", string.Empty, WrapMode.Once, 0.0f, "date@brittany_walk");
    public static readonly CCAnimationData CATCH_DATE = new CCAnimationData("catch", string.Empty, WrapMode.Once, 0.0f, "date@brittany_walk");
    /// <summary>
    /// The nightclub other entries are numbered 01 to 05, each with its own suffix. NIGHTCLUB_LIGHT
    /// and NIGHTCLUB_DJ share the first string nightclub and differ only by the light and dj
    /// prefixes.
    /// </summary>
    public static readonly CCAnimationData NIGHTCLUB_01_OTHER = new CCAnimationData("nightclub_01", string.Empty, WrapMode.Once, 0.0f, "other@nightclub_01");
    public static readonly CCAnimationData NIGHTCLUB_02_OTHER = new CCAnimationData("nightclub_02", string.Empty, WrapMode.Once, 0.0f, "other@nightclub_02");
    public static readonly CCAnimationData NIGHTCLUB_03_OTHER = new CCAnimationData("nightclub_03", string.Empty, WrapMode.Once, 0.0f, "other@nightclub_03");
    public static readonly CCAnimationData NIGHTCLUB_04_OTHER = new CCAnimationData("nightclub_04", string.Empty, WrapMode.Once, 0.0f, "other@nightclub_04");
    public static readonly CCAnimationData NIGHTCLUB_05_OTHER = new CCAnimationData("nightclub_05", string.Empty, WrapMode.Once, 0.0f, "other@nightclub_05");
    public static readonly CCAnimationData NIGHTCLUB_LIGHT = new CCAnimationData("nightclub", string.Empty, WrapMode.Once, 0.0f, "light@nightclub");
    public static readonly CCAnimationData NIGHTCLUB_DJ = new CCAnimationData("nightclub", string.Empty, WrapMode.Once, 0.0f, "dj@nightclub");
    /// <summary>
    /// Six seated girl entries share brittany@park_phone: pose01, pose02, turn, observe, back and
    /// catch, all on the phone_girl_seat_ stem. These use observe where the walk and cheers groups
    /// use observer. Neither this side nor the park side has an entry whose first string names the
    /// group itself.
    /// </summary>
    public static readonly CCAnimationData PHONE_GIRL_SEAT_POSE01_BRITTANY = new CCAnimationData("phone_girl_seat_pose01", string.Empty, WrapMode.Once, 0.0f, "brittany@park_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_POSE02_BRITTANY = new CCAnimationData("phone_girl_seat_pose02", string.Empty, WrapMode.Once, 0.0f, "brittany@park_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_TURN_BRITTANY = new CCAnimationData("phone_girl_seat_turn", string.Empty, WrapMode.Once, 0.0f, "brittany@park_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_OBSERVE_BRITTANY = new CCAnimationData("phone_girl_seat_observe", string.Empty, WrapMode.Once, 0.0f, "brittany@park_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_BACK_BRITTANY = new CCAnimationData("phone_girl_seat_back", string.Empty, WrapMode.Once, 0.0f, "brittany@park_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_CATCH_BRITTANY = new CCAnimationData("phone_girl_seat_catch", string.Empty, WrapMode.Once, 0.0f, "brittany@park_phone");
    /// <summary>
    /// The park side lists the same six first strings in the same order under the shared
    /// park@brittany_phone.
    /// </summary>
    public static readonly CCAnimationData PHONE_GIRL_SEAT_POSE01_PARK = new CCAnimationData("phone_girl_seat_pose01", string.Empty, WrapMode.Once, 0.0f, "park@brittany_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_POSE02_PARK = new CCAnimationData("phone_girl_seat_pose02", string.Empty, WrapMode.Once, 0.0f, "park@brittany_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_TURN_PARK = new CCAnimationData("phone_girl_seat_turn", string.Empty, WrapMode.Once, 0.0f, "park@brittany_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_OBSERVE_PARK = new CCAnimationData("phone_girl_seat_observe", string.Empty, WrapMode.Once, 0.0f, "park@brittany_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_BACK_PARK = new CCAnimationData("phone_girl_seat_back", string.Empty, WrapMode.Once, 0.0f, "park@brittany_phone");
    public static readonly CCAnimationData PHONE_GIRL_SEAT_CATCH_PARK = new CCAnimationData("phone_girl_seat_catch", string.Empty, WrapMode.Once, 0.0f, "park@brittany_phone");
    /// <summary>
    /// A standalone pair: STAND_PHONE_BRITTANY passes stand_phone with brittany@stand_phone, and
    /// BRITTANY_PHONE_STAND passes brittany_phone with stand@brittany_phone. This is the
    /// prefix-suffix swap of the calling group, with one entry per side, and each entry's first
    /// string equals its own suffix.
    /// </summary>
    public static readonly CCAnimationData STAND_PHONE_BRITTANY = new CCAnimationData("stand_phone", string.Empty, WrapMode.Once, 0.0f, "brittany@stand_phone");
    public static readonly CCAnimationData BRITTANY_PHONE_STAND = new CCAnimationData("brittany_phone", string.Empty, WrapMode.Once, 0.0f, "stand@brittany_phone");
    /// <summary>
    /// Six seated boy entries share boy@park_phone. Their first strings are phone_boy_seat_cycle,
    /// _pose, _turn, _observe and _catch, plus park_phone, which matches the group suffix the way
    /// date_phone does for DATE_PHONE_BOY.
    /// </summary>
    public static readonly CCAnimationData PHONE_BOY_SEAT_CYCLE_BOY = new CCAnimationData("phone_boy_seat_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@park_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_POSE_BOY = new CCAnimationData("phone_boy_seat_pose", string.Empty, WrapMode.Once, 0.0f, "boy@park_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_TURN_BOY = new CCAnimationData("phone_boy_seat_turn", string.Empty, WrapMode.Once, 0.0f, "boy@park_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_OBSERVE_BOY = new CCAnimationData("phone_boy_seat_observe", string.Empty, WrapMode.Once, 0.0f, "boy@park_phone");
    public static readonly CCAnimationData PARK_PHONE_BOY = new CCAnimationData("park_phone", string.Empty, WrapMode.Once, 0.0f, "boy@park_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_CATCH_BOY = new CCAnimationData("phone_boy_seat_catch", string.Empty, WrapMode.Once, 0.0f, "boy@park_phone");
    /// <summary>
    /// The park side repeats the six under park@boy_phone, with boy_phone taking the place of
    /// park_phone.
    /// </summary>
    public static readonly CCAnimationData PHONE_BOY_SEAT_CYCLE_PARK = new CCAnimationData("phone_boy_seat_cycle", string.Empty, WrapMode.Once, 0.0f, "park@boy_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_POSE_PARK = new CCAnimationData("phone_boy_seat_pose", string.Empty, WrapMode.Once, 0.0f, "park@boy_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_TURN_PARK = new CCAnimationData("phone_boy_seat_turn", string.Empty, WrapMode.Once, 0.0f, "park@boy_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_OBSERVE_PARK = new CCAnimationData("phone_boy_seat_observe", string.Empty, WrapMode.Once, 0.0f, "park@boy_phone");
    public static readonly CCAnimationData BOY_PHONE_PARK = new CCAnimationData("boy_phone", string.Empty, WrapMode.Once, 0.0f, "park@boy_phone");
    public static readonly CCAnimationData PHONE_BOY_SEAT_CATCH_PARK = new CCAnimationData("phone_boy_seat_catch", string.Empty, WrapMode.Once, 0.0f, "park@boy_phone");
    /// <summary>
    /// The date_book boy entries each carry their own suffix equal to the first string rather than
    /// one shared group string. Seven steps run from standby through embarrassed_cycle.
    /// </summary>
    public static readonly CCAnimationData DATE_BOOK_STANDBY_BOY = new CCAnimationData("date_book_standby", string.Empty, WrapMode.Once, 0.0f, "boy@date_book_standby");
    public static readonly CCAnimationData DATE_BOOK_POSE01_BOY = new CCAnimationData("date_book_pose01", string.Empty, WrapMode.Once, 0.0f, "boy@date_book_pose01");
    public static readonly CCAnimationData DATE_BOOK_LOOK_BOY = new CCAnimationData("date_book_look", string.Empty, WrapMode.Once, 0.0f, "boy@date_book_look");
    public static readonly CCAnimationData DATE_BOOK_LOOK_CYCLE_BOY = new CCAnimationData("date_book_look_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@date_book_look_cycle");
    public static readonly CCAnimationData DATE_BOOK_LOOK_BACK_BOY = new CCAnimationData("date_book_look_back", string.Empty, WrapMode.Once, 0.0f, "boy@date_book_look_back");
    public static readonly CCAnimationData DATE_BOOK_EMBARRASSED_BOY = new CCAnimationData("date_book_embarrassed", string.Empty, WrapMode.Once, 0.0f, "boy@date_book_embarrassed");
    public static readonly CCAnimationData DATE_BOOK_EMBARRASSED_CYCLE_BOY = new CCAnimationData("date_book_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@date_book_embarrassed_cycle");
    /// <summary>
    /// On the book side the first strings move boy to the front, so date_book_standby on the boy
    /// becomes boy_date_standby on the book, under a book@ prefix. The pairs line up by order in
    /// the two lists.
    /// </summary>
    public static readonly CCAnimationData BOY_DATE_STANDBY_BOOK = new CCAnimationData("boy_date_standby", string.Empty, WrapMode.Once, 0.0f, "book@boy_date_standby");
    public static readonly CCAnimationData BOY_DATE_POSE01_BOOK = new CCAnimationData("boy_date_pose01", string.Empty, WrapMode.Once, 0.0f, "book@boy_date_pose01");
    public static readonly CCAnimationData BOY_DATE_LOOK_BOOK = new CCAnimationData("boy_date_look", string.Empty, WrapMode.Once, 0.0f, "book@boy_date_look");
    public static readonly CCAnimationData BOY_DATE_LOOK_CYCLE_BOOK = new CCAnimationData("boy_date_look_cycle", string.Empty, WrapMode.Once, 0.0f, "book@boy_date_look_cycle");
    public static readonly CCAnimationData BOY_DATE_LOOK_BACK_BOOK = new CCAnimationData("boy_date_look_back", string.Empty, WrapMode.Once, 0.0f, "book@boy_date_look_back");
    public static readonly CCAnimationData BOY_DATE_EMBARRASSED_BOOK = new CCAnimationData("boy_date_embarrassed", string.Empty, WrapMode.Once, 0.0f, "book@boy_date_embarrassed");
    public static readonly CCAnimationData BOY_DATE_EMBARRASSED_CYCLE_BOOK = new CCAnimationData("boy_date_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "book@boy_date_embarrassed_cycle");
    /// <summary>
    /// The date run entries for the boy are one cycle, two stops and an embarrassed cycle, each
    /// with its own suffix.
    /// </summary>
    public static readonly CCAnimationData DATE_RUN_CYCLE_BOY = new CCAnimationData("date_run_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@date_run_cycle");
    public static readonly CCAnimationData DATE_RUN_STOP01_BOY = new CCAnimationData("date_run_stop01", string.Empty, WrapMode.Once, 0.0f, "boy@date_run_stop01");
    public static readonly CCAnimationData DATE_RUN_STOP02_BOY = new CCAnimationData("date_run_stop02", string.Empty, WrapMode.Once, 0.0f, "boy@date_run_stop02");
    public static readonly CCAnimationData DATE_RUN_EMBARRASSED_CYCLE_BOY = new CCAnimationData("date_run_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "boy@date_run_embarrassed_cycle");
    /// <summary>
    /// GIRL_ICECREAM_NPC and GIRL_ICECREAM_ICECREAM share the first string girl_icecream, and only
    /// the npc and icecream prefixes differ.
    /// </summary>
    public static readonly CCAnimationData GIRL_ICECREAM_NPC = new CCAnimationData("girl_icecream", string.Empty, WrapMode.Once, 0.0f, "npc@girl_icecream");
    public static readonly CCAnimationData GIRL_ICECREAM_ICECREAM = new CCAnimationData("girl_icecream", string.Empty, WrapMode.Once, 0.0f, "icecream@girl_icecream");
    /// <summary>
    /// COP_NAP_NPC stands alone, with no prop entry.
    /// </summary>
    public static readonly CCAnimationData COP_NAP_NPC = new CCAnimationData("cop_nap", string.Empty, WrapMode.Once, 0.0f, "npc@cop_nap");
    /// <summary>
    /// The girl run entries mirror the boy date run ones: they add girl_ to the front of each first
    /// string and use the npc@ prefix in place of boy@.
    /// </summary>
    public static readonly CCAnimationData GIRL_DATE_RUN_CYCLE_NPC = new CCAnimationData("girl_date_run_cycle", string.Empty, WrapMode.Once, 0.0f, "npc@girl_date_run_cycle");
    public static readonly CCAnimationData GIRL_DATE_RUN_STOP01_NPC = new CCAnimationData("girl_date_run_stop01", string.Empty, WrapMode.Once, 0.0f, "npc@girl_date_run_stop01");
    public static readonly CCAnimationData GIRL_DATE_RUN_STOP02_NPC = new CCAnimationData("girl_date_run_stop02", string.Empty, WrapMode.Once, 0.0f, "npc@girl_date_run_stop02");
    public static readonly CCAnimationData GIRL_DATE_RUN_EMBARRASSED_CYCLE_NPC = new CCAnimationData("girl_date_run_embarrassed_cycle", string.Empty, WrapMode.Once, 0.0f, "npc@girl_date_run_embarrassed_cycle");
    /// <summary>
    /// girl_coffee_1 to girl_coffee_7 are seven numbered entries under one shared fifth string,
    /// npc@girl_coffee, so the number lives only in the first string. The cup prop below has a
    /// single unnumbered entry with first string girl_coffee, so there is one prop field against
    /// seven npc fields.
    /// </summary>
    public static readonly CCAnimationData GIRL_COFFEE_1_NPC = new CCAnimationData("girl_coffee_1", string.Empty, WrapMode.Once, 0.0f, "npc@girl_coffee");
    public static readonly CCAnimationData GIRL_COFFEE_2_NPC = new CCAnimationData("girl_coffee_2", string.Empty, WrapMode.Once, 0.0f, "npc@girl_coffee");
    public static readonly CCAnimationData GIRL_COFFEE_3_NPC = new CCAnimationData("girl_coffee_3", string.Empty, WrapMode.Once, 0.0f, "npc@girl_coffee");
    public static readonly CCAnimationData GIRL_COFFEE_4_NPC = new CCAnimationData("girl_coffee_4", string.Empty, WrapMode.Once, 0.0f, "npc@girl_coffee");
    public static readonly CCAnimationData GIRL_COFFEE_5_NPC = new CCAnimationData("girl_coffee_5", string.Empty, WrapMode.Once, 0.0f, "npc@girl_coffee");
    public static readonly CCAnimationData GIRL_COFFEE_6_NPC = new CCAnimationData("girl_coffee_6", string.Empty, WrapMode.Once, 0.0f, "npc@girl_coffee");
    public static readonly CCAnimationData GIRL_COFFEE_7_NPC = new CCAnimationData("girl_coffee_7", string.Empty, WrapMode.Once, 0.0f, "npc@girl_coffee");
    /// <summary>
    /// The cup prop's suffix, girl_coffee, matches the npc group suffix, and its first string is
    /// that same name without a number.
    /// </summary>
    public static readonly CCAnimationData GIRL_COFFEE_HOT_CHOCOLATE_CUP = new CCAnimationData("girl_coffee", string.Empty, WrapMode.Once, 0.0f, "hot_chocolate_cup@girl_coffee");
    /// <summary>
    /// boy_eat_1 to boy_eat_7 use the coffee group's scheme: seven numbered first strings under
    /// npc@boy_eat and one unnumbered prop, pizza@boy_eat.
    /// </summary>
    public static readonly CCAnimationData BOY_EAT_1_NPC = new CCAnimationData("boy_eat_1", string.Empty, WrapMode.Once, 0.0f, "npc@boy_eat");
    public static readonly CCAnimationData BOY_EAT_2_NPC = new CCAnimationData("boy_eat_2", string.Empty, WrapMode.Once, 0.0f, "npc@boy_eat");
    public static readonly CCAnimationData BOY_EAT_3_NPC = new CCAnimationData("boy_eat_3", string.Empty, WrapMode.Once, 0.0f, "npc@boy_eat");
    public static readonly CCAnimationData BOY_EAT_4_NPC = new CCAnimationData("boy_eat_4", string.Empty, WrapMode.Once, 0.0f, "npc@boy_eat");
    public static readonly CCAnimationData BOY_EAT_5_NPC = new CCAnimationData("boy_eat_5", string.Empty, WrapMode.Once, 0.0f, "npc@boy_eat");
    public static readonly CCAnimationData BOY_EAT_6_NPC = new CCAnimationData("boy_eat_6", string.Empty, WrapMode.Once, 0.0f, "npc@boy_eat");
    public static readonly CCAnimationData BOY_EAT_7_NPC = new CCAnimationData("boy_eat_7", string.Empty, WrapMode.Once, 0.0f, "npc@boy_eat");
    public static readonly CCAnimationData BOY_EAT_PIZZA = new CCAnimationData("boy_eat", string.Empty, WrapMode.Once, 0.0f, "pizza@boy_eat");
    /// <summary>
    /// OLDLADY_COFFEE_HOT_CHOCOLATE_CUP reuses the hot_chocolate_cup prefix of the girl coffee cup,
    /// but with oldlady_coffee as its first string and suffix. The two cup entries share only the
    /// prefix.
    /// </summary>
    public static readonly CCAnimationData OLDLADY_COFFEE_NPC = new CCAnimationData("oldlady_coffee", string.Empty, WrapMode.Once, 0.0f, "npc@oldlady_coffee");
    public static readonly CCAnimationData OLDLADY_COFFEE_HOT_CHOCOLATE_CUP = new CCAnimationData("oldlady_coffee", string.Empty, WrapMode.Once, 0.0f, "hot_chocolate_cup@oldlady_coffee");
    /// <summary>
    /// woman_sleep_1 to woman_sleep_7 share npc@woman_sleep and have no prop entry.
    /// </summary>
    public static readonly CCAnimationData WOMAN_SLEEP_1_NPC = new CCAnimationData("woman_sleep_1", string.Empty, WrapMode.Once, 0.0f, "npc@woman_sleep");
    public static readonly CCAnimationData WOMAN_SLEEP_2_NPC = new CCAnimationData("woman_sleep_2", string.Empty, WrapMode.Once, 0.0f, "npc@woman_sleep");
    public static readonly CCAnimationData WOMAN_SLEEP_3_NPC = new CCAnimationData("woman_sleep_3", string.Empty, WrapMode.Once, 0.0f, "npc@woman_sleep");
    public static readonly CCAnimationData WOMAN_SLEEP_4_NPC = new CCAnimationData("woman_sleep_4", string.Empty, WrapMode.Once, 0.0f, "npc@woman_sleep");
    public static readonly CCAnimationData WOMAN_SLEEP_5_NPC = new CCAnimationData("woman_sleep_5", string.Empty, WrapMode.Once, 0.0f, "npc@woman_sleep");
    public static readonly CCAnimationData WOMAN_SLEEP_6_NPC = new CCAnimationData("woman_sleep_6", string.Empty, WrapMode.Once, 0.0f, "npc@woman_sleep");
    public static readonly CCAnimationData WOMAN_SLEEP_7_NPC = new CCAnimationData("woman_sleep_7", string.Empty, WrapMode.Once, 0.0f, "npc@woman_sleep");
    /// <summary>
    /// girl_popcorn_1 to _7 share npc@girl_popcorn. The popcorn prop below has one unnumbered
    /// entry, popcorn@girl_popcorn, with first string girl_popcorn.
    /// </summary>
    public static readonly CCAnimationData GIRL_POPCORN_1_NPC = new CCAnimationData("girl_popcorn_1", string.Empty, WrapMode.Once, 0.0f, "npc@girl_popcorn");
    public static readonly CCAnimationData GIRL_POPCORN_2_NPC = new CCAnimationData("girl_popcorn_2", string.Empty, WrapMode.Once, 0.0f, "npc@girl_popcorn");
    public static readonly CCAnimationData GIRL_POPCORN_3_NPC = new CCAnimationData("girl_popcorn_3", string.Empty, WrapMode.Once, 0.0f, "npc@girl_popcorn");
    public static readonly CCAnimationData GIRL_POPCORN_4_NPC = new CCAnimationData("girl_popcorn_4", string.Empty, WrapMode.Once, 0.0f, "npc@girl_popcorn");
    public static readonly CCAnimationData GIRL_POPCORN_5_NPC = new CCAnimationData("girl_popcorn_5", string.Empty, WrapMode.Once, 0.0f, "npc@girl_popcorn");
    public static readonly CCAnimationData GIRL_POPCORN_6_NPC = new CCAnimationData("girl_popcorn_6", string.Empty, WrapMode.Once, 0.0f, "npc@girl_popcorn");
    public static readonly CCAnimationData GIRL_POPCORN_7_NPC = new CCAnimationData("girl_popcorn_7", string.Empty, WrapMode.Once, 0.0f, "npc@girl_popcorn");
    public static readonly CCAnimationData GIRL_POPCORN_POPCORN = new CCAnimationData("girl_popcorn", string.Empty, WrapMode.Once, 0.0f, "popcorn@girl_popcorn");
    /// <summary>
    /// The girl gym npc entries run from girl_gym_2 to girl_gym_7 under npc@girl_gym, while the
    /// poms entries below run from girl_gym_1 to girl_gym_7. The two lists have different ranges,
    /// so code walking them by number has to handle each range on its own.
    /// </summary>
    public static readonly CCAnimationData GIRL_GYM_2_NPC = new CCAnimationData("girl_gym_2", string.Empty, WrapMode.Once, 0.0f, "npc@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_3_NPC = new CCAnimationData("girl_gym_3", string.Empty, WrapMode.Once, 0.0f, "npc@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_4_NPC = new CCAnimationData("girl_gym_4", string.Empty, WrapMode.Once, 0.0f, "npc@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_5_NPC = new CCAnimationData("girl_gym_5", string.Empty, WrapMode.Once, 0.0f, "npc@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_6_NPC = new CCAnimationData("girl_gym_6", string.Empty, WrapMode.Once, 0.0f, "npc@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_7_NPC = new CCAnimationData("girl_gym_7", string.Empty, WrapMode.Once, 0.0f, "npc@girl_gym");
    /// <summary>
    /// Unlike the single coffee cup and popcorn props, the poms prop has one entry per number, each
    /// with its own numbered first string under poms@girl_gym.
    /// </summary>
    public static readonly CCAnimationData GIRL_GYM_1_POMS = new CCAnimationData("girl_gym_1", string.Empty, WrapMode.Once, 0.0f, "poms@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_2_POMS = new CCAnimationData("girl_gym_2", string.Empty, WrapMode.Once, 0.0f, "poms@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_3_POMS = new CCAnimationData("girl_gym_3", string.Empty, WrapMode.Once, 0.0f, "poms@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_4_POMS = new CCAnimationData("girl_gym_4", string.Empty, WrapMode.Once, 0.0f, "poms@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_5_POMS = new CCAnimationData("girl_gym_5", string.Empty, WrapMode.Once, 0.0f, "poms@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_6_POMS = new CCAnimationData("girl_gym_6", string.Empty, WrapMode.Once, 0.0f, "poms@girl_gym");
    public static readonly CCAnimationData GIRL_GYM_7_POMS = new CCAnimationData("girl_gym_7", string.Empty, WrapMode.Once, 0.0f, "poms@girl_gym");
    /// <summary>
    /// principal_walk_1 to _3 appear twice, once under npc@principal_walk and once under
    /// crutch@principal_walk, so every npc field here has a crutch field with the same first
    /// string.
    /// </summary>
    public static readonly CCAnimationData PRINCIPAL_WALK_1_NPC = new CCAnimationData("principal_walk_1", string.Empty, WrapMode.Once, 0.0f, "npc@principal_walk");
    public static readonly CCAnimationData PRINCIPAL_WALK_2_NPC = new CCAnimationData("principal_walk_2", string.Empty, WrapMode.Once, 0.0f, "npc@principal_walk");
    public static readonly CCAnimationData PRINCIPAL_WALK_3_NPC = new CCAnimationData("principal_walk_3", string.Empty, WrapMode.Once, 0.0f, "npc@principal_walk");
    public static readonly CCAnimationData PRINCIPAL_WALK_1_CRUTCH = new CCAnimationData("principal_walk_1", string.Empty, WrapMode.Once, 0.0f, "crutch@principal_walk");
    public static readonly CCAnimationData PRINCIPAL_WALK_2_CRUTCH = new CCAnimationData("principal_walk_2", string.Empty, WrapMode.Once, 0.0f, "crutch@principal_walk");
    public static readonly CCAnimationData PRINCIPAL_WALK_3_CRUTCH = new CCAnimationData("principal_walk_3", string.Empty, WrapMode.Once, 0.0f, "crutch@principal_walk");
    /// <summary>
    /// The boy_cabinet npc entries are numbered 1 to 7 under npc@boy_cabinet.
    /// </summary>
    public static readonly CCAnimationData BOY_CABINET_1_NPC = new CCAnimationData("boy_cabinet_1", string.Empty, WrapMode.Once, 0.0f, "npc@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_2_NPC = new CCAnimationData("boy_cabinet_2", string.Empty, WrapMode.Once, 0.0f, "npc@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_3_NPC = new CCAnimationData("boy_cabinet_3", string.Empty, WrapMode.Once, 0.0f, "npc@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_4_NPC = new CCAnimationData("boy_cabinet_4", string.Empty, WrapMode.Once, 0.0f, "npc@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_5_NPC = new CCAnimationData("boy_cabinet_5", string.Empty, WrapMode.Once, 0.0f, "npc@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_6_NPC = new CCAnimationData("boy_cabinet_6", string.Empty, WrapMode.Once, 0.0f, "npc@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_7_NPC = new CCAnimationData("boy_cabinet_7", string.Empty, WrapMode.Once, 0.0f, "npc@boy_cabinet");
    /// <summary>
    /// The door entries repeat the seven numbered first strings under door@boy_cabinet, so
    /// BOY_CABINET_n_NPC and BOY_CABINET_n_DOOR share a first string for each n from 1 to 7.
    /// </summary>
    public static readonly CCAnimationData BOY_CABINET_1_DOOR = new CCAnimationData("boy_cabinet_1", string.Empty, WrapMode.Once, 0.0f, "door@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_2_DOOR = new CCAnimationData("boy_cabinet_2", string.Empty, WrapMode.Once, 0.0f, "door@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_3_DOOR = new CCAnimationData("boy_cabinet_3", string.Empty, WrapMode.Once, 0.0f, "door@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_4_DOOR = new CCAnimationData("boy_cabinet_4", string.Empty, WrapMode.Once, 0.0f, "door@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_5_DOOR = new CCAnimationData("boy_cabinet_5", string.Empty, WrapMode.Once, 0.0f, "door@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_6_DOOR = new CCAnimationData("boy_cabinet_6", string.Empty, WrapMode.Once, 0.0f, "door@boy_cabinet");
    public static readonly CCAnimationData BOY_CABINET_7_DOOR = new CCAnimationData("boy_cabinet_7", string.Empty, WrapMode.Once, 0.0f, "door@boy_cabinet");
    /// <summary>
    /// gym_boy_fat_1 to _7 sit under npc@gym_boy_fat. The dumbbell entries below stop at
    /// gym_boy_fat_6, so the seventh npc field has no dumbbell field with the same first string.
    /// </summary>
    public static readonly CCAnimationData GYM_BOY_FAT_1_NPC = new CCAnimationData("gym_boy_fat_1", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_2_NPC = new CCAnimationData("gym_boy_fat_2", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_3_NPC = new CCAnimationData("gym_boy_fat_3", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_4_NPC = new CCAnimationData("gym_boy_fat_4", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_5_NPC = new CCAnimationData("gym_boy_fat_5", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_6_NPC = new CCAnimationData("gym_boy_fat_6", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_7_NPC = new CCAnimationData("gym_boy_fat_7", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_fat");
    /// <summary>
    /// The six dumbbell prop entries, numbered 1 to 6, share dumbbell@gym_boy_fat.
    /// </summary>
    public static readonly CCAnimationData GYM_BOY_FAT_1_DUMBBELL = new CCAnimationData("gym_boy_fat_1", string.Empty, WrapMode.Once, 0.0f, "dumbbell@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_2_DUMBBELL = new CCAnimationData("gym_boy_fat_2", string.Empty, WrapMode.Once, 0.0f, "dumbbell@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_3_DUMBBELL = new CCAnimationData("gym_boy_fat_3", string.Empty, WrapMode.Once, 0.0f, "dumbbell@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_4_DUMBBELL = new CCAnimationData("gym_boy_fat_4", string.Empty, WrapMode.Once, 0.0f, "dumbbell@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_5_DUMBBELL = new CCAnimationData("gym_boy_fat_5", string.Empty, WrapMode.Once, 0.0f, "dumbbell@gym_boy_fat");
    public static readonly CCAnimationData GYM_BOY_FAT_6_DUMBBELL = new CCAnimationData("gym_boy_fat_6", string.Empty, WrapMode.Once, 0.0f, "dumbbell@gym_boy_fat");
    /// <summary>
    /// gym_girl_hula_1 to _7 sit under npc@gym_girl_hula.
    /// </summary>
    public static readonly CCAnimationData GYM_GIRL_HULA_1_NPC = new CCAnimationData("gym_girl_hula_1", string.Empty, WrapMode.Once, 0.0f, "npc@gym_girl_hula");
    public static readonly CCAnimationData GYM_GIRL_HULA_2_NPC = new CCAnimationData("gym_girl_hula_2", string.Empty, WrapMode.Once, 0.0f, "npc@gym_girl_hula");
    public static readonly CCAnimationData GYM_GIRL_HULA_3_NPC = new CCAnimationData("gym_girl_hula_3", string.Empty, WrapMode.Once, 0.0f, "npc@gym_girl_hula");
    public static readonly CCAnimationData GYM_GIRL_HULA_4_NPC = new CCAnimationData("gym_girl_hula_4", string.Empty, WrapMode.Once, 0.0f, "npc@gym_girl_hula");
    public static readonly CCAnimationData GYM_GIRL_HULA_5_NPC = new CCAnimationData("gym_girl_hula_5", string.Empty, WrapMode.Once, 0.0f, "npc@gym_girl_hula");
    public static readonly CCAnimationData GYM_GIRL_HULA_6_NPC = new CCAnimationData("gym_girl_hula_6", string.Empty, WrapMode.Once, 0.0f, "npc@gym_girl_hula");
    public static readonly CCAnimationData GYM_GIRL_HULA_7_NPC = new CCAnimationData("gym_girl_hula_7", string.Empty, WrapMode.Once, 0.0f, "npc@gym_girl_hula");
    /// <summary>
    /// The hula prop entries use hula@gym_girl, whose suffix is gym_girl rather than gym_girl_hula,
    /// and they cover numbers 1 to 6. Their field names still read GYM_GIRL_HULA_n_HULA.
    /// </summary>
    public static readonly CCAnimationData GYM_GIRL_HULA_1_HULA = new CCAnimationData("gym_girl_hula_1", string.Empty, WrapMode.Once, 0.0f, "hula@gym_girl");
    public static readonly CCAnimationData GYM_GIRL_HULA_2_HULA = new CCAnimationData("gym_girl_hula_2", string.Empty, WrapMode.Once, 0.0f, "hula@gym_girl");
    public static readonly CCAnimationData GYM_GIRL_HULA_3_HULA = new CCAnimationData("gym_girl_hula_3", string.Empty, WrapMode.Once, 0.0f, "hula@gym_girl");
    public static readonly CCAnimationData GYM_GIRL_HULA_4_HULA = new CCAnimationData("gym_girl_hula_4", string.Empty, WrapMode.Once, 0.0f, "hula@gym_girl");
    public static readonly CCAnimationData GYM_GIRL_HULA_5_HULA = new CCAnimationData("gym_girl_hula_5", string.Empty, WrapMode.Once, 0.0f, "hula@gym_girl");
    public static readonly CCAnimationData GYM_GIRL_HULA_6_HULA = new CCAnimationData("gym_girl_hula_6", string.Empty, WrapMode.Once, 0.0f, "hula@gym_girl");
    /// <summary>
    /// gym_boy_muscle runs to 8, one more numbered step than the other gym npc groups, all under
    /// npc@gym_boy_muscle and with no prop.
    /// </summary>
    public static readonly CCAnimationData GYM_BOY_MUSCLE_1_NPC = new CCAnimationData("gym_boy_muscle_1", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    public static readonly CCAnimationData GYM_BOY_MUSCLE_2_NPC = new CCAnimationData("gym_boy_muscle_2", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    public static readonly CCAnimationData GYM_BOY_MUSCLE_3_NPC = new CCAnimationData("gym_boy_muscle_3", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    public static readonly CCAnimationData GYM_BOY_MUSCLE_4_NPC = new CCAnimationData("gym_boy_muscle_4", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    public static readonly CCAnimationData GYM_BOY_MUSCLE_5_NPC = new CCAnimationData("gym_boy_muscle_5", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    public static readonly CCAnimationData GYM_BOY_MUSCLE_6_NPC = new CCAnimationData("gym_boy_muscle_6", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    public static readonly CCAnimationData GYM_BOY_MUSCLE_7_NPC = new CCAnimationData("gym_boy_muscle_7", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    public static readonly CCAnimationData GYM_BOY_MUSCLE_8_NPC = new CCAnimationData("gym_boy_muscle_8", string.Empty, WrapMode.Once, 0.0f, "npc@gym_boy_muscle");
    /// <summary>
    /// OLDWOMAN_BOOK_NPC passes oldwoman_book first, while OLDWOMAN_BOOK passes only oldwoman with
    /// book@oldwoman. The prop's first string and suffix leave out the book part that the npc entry
    /// keeps.
    /// </summary>
    public static readonly CCAnimationData OLDWOMAN_BOOK_NPC = new CCAnimationData("oldwoman_book", string.Empty, WrapMode.Once, 0.0f, "npc@oldwoman_book");
    public static readonly CCAnimationData OLDWOMAN_BOOK = new CCAnimationData("oldwoman", string.Empty, WrapMode.Once, 0.0f, "book@oldwoman");
    /// <summary>
    /// woman_juice_1 to _7 sit under npc@woman_juice.
    /// </summary>
    public static readonly CCAnimationData WOMAN_JUICE_1_NPC = new CCAnimationData("woman_juice_1", string.Empty, WrapMode.Once, 0.0f, "npc@woman_juice");
    public static readonly CCAnimationData WOMAN_JUICE_2_NPC = new CCAnimationData("woman_juice_2", string.Empty, WrapMode.Once, 0.0f, "npc@woman_juice");
    public static readonly CCAnimationData WOMAN_JUICE_3_NPC = new CCAnimationData("woman_juice_3", string.Empty, WrapMode.Once, 0.0f, "npc@woman_juice");
    public static readonly CCAnimationData WOMAN_JUICE_4_NPC = new CCAnimationData("woman_juice_4", string.Empty, WrapMode.Once, 0.0f, "npc@woman_juice");
    public static readonly CCAnimationData WOMAN_JUICE_5_NPC = new CCAnimationData("woman_juice_5", string.Empty, WrapMode.Once, 0.0f, "npc@woman_juice");
    public static readonly CCAnimationData WOMAN_JUICE_6_NPC = new CCAnimationData("woman_juice_6", string.Empty, WrapMode.Once, 0.0f, "npc@woman_juice");
    public static readonly CCAnimationData WOMAN_JUICE_7_NPC = new CCAnimationData("woman_juice_7", string.Empty, WrapMode.Once, 0.0f, "npc@woman_juice");
    /// <summary>
    /// The juice prop entries reuse the numbered first strings woman_juice_1 to _7, but with the
    /// fifth string juice@woman, whose suffix is woman rather than woman_juice.
    /// </summary>
    public static readonly CCAnimationData WOMAN_JUICE_1_JUICE = new CCAnimationData("woman_juice_1", string.Empty, WrapMode.Once, 0.0f, "juice@woman");
    public static readonly CCAnimationData WOMAN_JUICE_2_JUICE = new CCAnimationData("woman_juice_2", string.Empty, WrapMode.Once, 0.0f, "juice@woman");
    public static readonly CCAnimationData WOMAN_JUICE_3_JUICE = new CCAnimationData("woman_juice_3", string.Empty, WrapMode.Once, 0.0f, "juice@woman");
    public static readonly CCAnimationData WOMAN_JUICE_4_JUICE = new CCAnimationData("woman_juice_4", string.Empty, WrapMode.Once, 0.0f, "juice@woman");
    public static readonly CCAnimationData WOMAN_JUICE_5_JUICE = new CCAnimationData("woman_juice_5", string.Empty, WrapMode.Once, 0.0f, "juice@woman");
    public static readonly CCAnimationData WOMAN_JUICE_6_JUICE = new CCAnimationData("woman_juice_6", string.Empty, WrapMode.Once, 0.0f, "juice@woman");
    public static readonly CCAnimationData WOMAN_JUICE_7_JUICE = new CCAnimationData("woman_juice_7", string.Empty, WrapMode.Once, 0.0f, "juice@woman");
    /// <summary>
    /// POLICE_SHOPPING_NPC and POLICE_SHOPPING_INTERPHONE share police_shopping and differ only by
    /// the npc and interphone prefixes.
    /// </summary>
    public static readonly CCAnimationData POLICE_SHOPPING_NPC = new CCAnimationData("police_shopping", string.Empty, WrapMode.Once, 0.0f, "npc@police_shopping");
    public static readonly CCAnimationData POLICE_SHOPPING_INTERPHONE = new CCAnimationData("police_shopping", string.Empty, WrapMode.Once, 0.0f, "interphone@police_shopping");
    /// <summary>
    /// Each talk entry has its own fifth string, npc@ followed by the first string. Left and right,
    /// and 01 and 02, are encoded only in the strings, with no further structure in the class.
    /// </summary>
    public static readonly CCAnimationData WAITER_TALK_LEFT01_NPC = new CCAnimationData("waiter_talk_left01", string.Empty, WrapMode.Once, 0.0f, "npc@waiter_talk_left01");
    public static readonly CCAnimationData GIRL_TALK_RIGHT01_NPC = new CCAnimationData("girl_talk_right01", string.Empty, WrapMode.Once, 0.0f, "npc@girl_talk_right01");
    public static readonly CCAnimationData GIRL_TALK_LEFT01_NPC = new CCAnimationData("girl_talk_left01", string.Empty, WrapMode.Once, 0.0f, "npc@girl_talk_left01");
    /// <summary>
    /// GIRL_TALK_LEFT01_BAG shares girl_talk_left01 with GIRL_TALK_LEFT01_NPC and swaps only npc
    /// for bag in the prefix. Only the girl left talks have bag entries.
    /// </summary>
    public static readonly CCAnimationData GIRL_TALK_LEFT01_BAG = new CCAnimationData("girl_talk_left01", string.Empty, WrapMode.Once, 0.0f, "bag@girl_talk_left01");
    public static readonly CCAnimationData BOY_TALK_RIGHT01_NPC = new CCAnimationData("boy_talk_right01", string.Empty, WrapMode.Once, 0.0f, "npc@boy_talk_right01");
    public static readonly CCAnimationData BOY_TALK_LEFT01_NPC = new CCAnimationData("boy_talk_left01", string.Empty, WrapMode.Once, 0.0f, "npc@boy_talk_left01");
    /// <summary>
    /// The second girl talk pair repeats the first one's layout with 02 in place of 01.
    /// </summary>
    public static readonly CCAnimationData GIRL_TALK_RIGHT02_NPC = new CCAnimationData("girl_talk_right02", string.Empty, WrapMode.Once, 0.0f, "npc@girl_talk_right02");
    public static readonly CCAnimationData GIRL_TALK_LEFT02_NPC = new CCAnimationData("girl_talk_left02", string.Empty, WrapMode.Once, 0.0f, "npc@girl_talk_left02");
    /// <summary>
    /// GIRL_TALK_LEFT02_BAG pairs with GIRL_TALK_LEFT02_NPC the way the 01 bag pairs with its npc.
    /// </summary>
    public static readonly CCAnimationData GIRL_TALK_LEFT02_BAG = new CCAnimationData("girl_talk_left02", string.Empty, WrapMode.Once, 0.0f, "bag@girl_talk_left02");
    /// <summary>
    /// The boy 02 talk has a left entry here but no right one. As the last initializer in the
    /// class, this field is built last in the textual-order pass that creates every entry.
    /// </summary>
    public static readonly CCAnimationData BOY_TALK_LEFT02_NPC = new CCAnimationData("boy_talk_left02", string.Empty, WrapMode.Once, 0.0f, "npc@boy_talk_left02");
}
