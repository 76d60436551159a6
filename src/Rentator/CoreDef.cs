/*
 * Enumerations that give names to fixed integers: object categories, two version numbers, the
 * numbered members of a sprite record and of an object record, and two flags of different decimal
 * weight.
 */
namespace Rentator
{
    /// <summary>
    /// Every member has an explicit value from 0 to 17, so reordering members keeps their numbers;
    /// NONE is 0, the default of an unset field of this type.
    /// </summary>
    enum eICATEGORY
    {
        NONE = 0,
        PLAYER = 1,
        PLAYEROPTION = 2,
        PLAYERBULLET = 3,
        ENEMY = 4,
        ENEMYBULLET1 = 5,
        ENEMYBULLET2 = 6,
        ITEM = 7,
        MAP = 8,
        MAP2 = 9,
        MAPBG = 10,
        EFFECT_F = 11,
        EFFECT_B = 12,
        SYSTEM = 13,
        SYSTEM2 = 14,
        EFFECT_ADD = 15,
        EFFECT_ADD2 = 16,
        EFFECT_ADD0 = 17,
    }

    /// <summary>
    /// Two unrelated integer constants, not a sequence of states.
    /// </summary>
    enum eVersion
    {
        current_version = 1005,
        last_update = 20090721,
    }

    /// <summary>
    /// Only I_SPRITE_NUM is set explicitly, so the 60 members run from 0 to 59 and inserting one
    /// shifts every later number.
    /// </summary>
    public enum eSpriteOne
    {
        I_SPRITE_NUM = 0,

        I_CATEGORY,         //00
        I_VISIBLE,          //00
        I_COUNT,            //00
        I_STATE,            //00
        I_SUBCOUNT,         //00
        I_OBJECTNUM,        //00
        I_REVISION_HV,      //00

        /// <summary>
        /// Follows the eight slots 0 to 7, so F_POS_X is 8.
        /// </summary>
        F_POS_X,            //01
        F_POS_Y,            //01
        F_POS_Z,            //01

        I_ROT_SEQ,          //02
        F_ROT_WX,           //02
        F_ROT_WY,           //02
        F_ROT_WZ,           //02
        F_ROT_LX,           //02
        F_ROT_LY,           //02
        F_ROT_LZ,           //02

        F_SCALE_X,          //03
        F_SCALE_Y,          //03
        F_SCALE_Z,          //03

        I_BLEND_MODE,       //04
        F_BLEND_R,          //04
        F_BLEND_G,          //04
        F_BLEND_B,          //04
        F_BLEND_A,          //04

        I_FILTER_TYPE,      //05

        /// <summary>
        /// Three five-member hitbox blocks: I_HITBOX_0 is 27, I_HITBOX_1 is 32 and I_HITBOX_2 is
        /// 37.
        /// </summary>
        I_HITBOX_0,         //06
        F_HITBOX_0_X,       //06
        F_HITBOX_0_Y,       //06
        F_HITBOX_0_W,       //06
        F_HITBOX_0_H,       //06
        I_HITBOX_1,         //07
        F_HITBOX_1_X,       //07
        F_HITBOX_1_Y,       //07
        F_HITBOX_1_W,       //07
        F_HITBOX_1_H,       //07
        I_HITBOX_2,         //08
        F_HITBOX_2_X,       //08
        F_HITBOX_2_Y,       //08
        F_HITBOX_2_W,       //08
        F_HITBOX_2_H,       //08

        I_CALL_NUM,         //09
        I_CALL_WAITTIME,    //09

        /// <summary>
        /// The sixteen data members take 44 (F_DATA_00) through 59 (F_DATA_15).
        /// </summary>
        F_DATA_00,          //10
        F_DATA_01,          //10
        F_DATA_02,          //10
        F_DATA_03,          //10
        F_DATA_04,          //10
        F_DATA_05,          //10
        F_DATA_06,          //10
        F_DATA_07,          //10
        F_DATA_08,          //10
        F_DATA_09,          //10
        F_DATA_10,          //10
        F_DATA_11,          //10
        F_DATA_12,          //10
        F_DATA_13,          //10
        F_DATA_14,          //10
        F_DATA_15,          //10
    }

    /// <summary>
    /// Nine members numbered 0 to 8 by implicit increment.
    /// </summary>
    public enum eObjectOne
    {
        I_OBJECT_NUM = 0,
        I_TYPE,
        I_DATA,
        I_X,
        I_Y,
        I_W,
        I_H,
        I_CENTER_X,
        I_CENTER_Y,
    }

    public enum eRevisionHV
    {
        /// <summary>
        /// H and V sit in different decimal digits, so H + V gives 11, which differs from either
        /// alone.
        /// </summary>
        H = 1,
        V = 10
    }
}
