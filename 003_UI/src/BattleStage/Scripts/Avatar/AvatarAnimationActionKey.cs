/*
 * Defines the enums that the battle avatar code uses for animation keys, animation kinds, camera
 * and insert targets, voice events, positions and skill range kinds. Several carry StringValue or
 * Display attributes, so a member has a text form next to its number. The two voice enums give
 * same-named members different numbers.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Avatar
{   
    /// <summary>
    /// The StringValue text differs from the member name for the Ef entries and for Quake. For
    /// example, EffectDamage carries "EfDamage", EffectDamageLast carries "EfDamage_last" and
    /// CameraQuake carries "Quake", so matching by member name and matching by attribute text give
    /// different results.
    /// </summary>
    public enum AvatarAnimationKeyType
    {
        [StringValue(Value = "TimeSlowStart")] TimeSlowStart,
        [StringValue(Value = "ShockStart")] ShockStart,
        [StringValue(Value = "CameraZoom")] CameraZoom,
        [StringValue(Value = "Change")] Change,
        [StringValue(Value = "TargetZoom")] TargetZoom,
        [StringValue(Value = "Damage")] Damage,
        [StringValue(Value = "EfDamage")] EffectDamage,
        [StringValue(Value = "Effect")] Effect,
        [StringValue(Value = "Flytext")] Flytext,
        [StringValue(Value = "EfFlytext")] EffectFlytext,
        [StringValue(Value = "Damage_last")] DamageLast,
        [StringValue(Value = "EfDamage_last")] EffectDamageLast,
        [StringValue(Value = "Effect_last")] EffectLast,
        [StringValue(Value = "Flytext_last")] FlytextLast,
        [StringValue(Value = "EfFlytext_last")] EffectFlytextLast,
        [StringValue(Value = "Quake")] CameraQuake,
        [StringValue(Value = "Vanish")] Vanish,
        [StringValue(Value = "Ground")] Ground,
        [StringValue(Value = "CharaFL")] CharaFL,
        [StringValue(Value = "Insert")] Insert,
        [StringValue(Value = "Chroma")] Chroma,
        [StringValue(Value = "Invert")] Invert,
        [StringValue(Value = "Bgmvol")] Bgmvol,
        [StringValue(Value = "Motion")] Motion //モーション再生終了までの遅延
    }

    /// <summary>
    /// Values are explicit and run from 0 to 24 with no gaps. The attack group takes 1 to 6, and
    /// debuff, damage, wait and win take 7 to 10, so skill1_move is 11. skill2_move is 18, exactly
    /// 7 past skill1_move, which matches the seven members of each skill group.
    /// </summary>
    public enum AvatarAnimationType
    {
        none = 0,
        //中攻撃のキーワード
        attack_move = 1,
        attack_strike = 2,
        attack_step = 3,
        attack_connect = 4,
        attack_shock = 5,
        attack_shot = 6,
        debuff = 7, //状態異常時
        damage = 8, //倒されたとき
        wait = 9,   //立ち絵待機
        win = 10,   //勝利時
        //大攻撃のキーワード
        skill1_move = 11,
        skill1_strike = 12,
        skill1_step = 13,
        skill1_connect = 14,
        skill1_shock = 15,
        skill1_shot = 16,
        skill1_special = 17, //スキル１演出の最後の一撃
        skill2_move = 18,
        skill2_strike = 19,
        skill2_step = 20,
        skill2_connect = 21,
        skill2_shock = 22,
        skill2_shot = 23,
        skill2_special = 24  //スキル２演出の最後の一撃
    }

    public enum AvatarCameraTargetType
    {
        [Display(Name = "Initial")]
        Initial,    //キャラ登場時
        [Display(Name = "Self")]
        Self,       //被アクション時の対象キャラ
        [Display(Name = "Target")]
        Target,     //アクション実行時の対象キャラ（被アクション時にはアクションキャラ）
        [Display(Name = "FieldC")]
        FieldC,     //戦場の中央
        [Display(Name = "MypartyF")]
        MypartyF,   //味方の前衛の一番手前
        [Display(Name = "EnepartyF")]
        EnepartyF,  //敵の前衛の一番手前
        [Display(Name = "MypartyC")]
        MypartyC,   //味方の中心
        [Display(Name = "EnepartyC")]
        EnepartyC   //敵の中心
    }

    public enum AvatarInsertTargetType
    {
        MyParty = 0,
        EnemyParty = 1
    }

    /// <summary>
    /// Same-named members have different numbers here and in VoiceType: NormalAttack is 2 here and
    /// 1 there. Converting between the two enums by integer cast therefore lands on a different
    /// member.
    /// </summary>
    public enum AvatarVoiceEventType
    {
        Default = 0,                //指定なし・デフォルト
        None = 1,               //再生しない
        NormalAttack = 2,       //通常攻撃時
        CriticalAttack = 3,     //会心時
        CounterAttack = 4,      //カウンター時
        SuddenAttack = 5,       //突発攻撃時
        AdditionalAttack = 6,   //追加攻撃時
        Damage = 7,             //ダメージ受領時
        Block = 8,              //ブロック時
        Skill1 = 9,             //スキル１発動時
        Skill2 = 10             //スキル２発動時
    }

    /// <summary>
    /// The numbers are neither in declaration order nor contiguous. Body is 0 though it is listed
    /// fifth, and 2 and 3 have no member, so casting 2 to PositionType gives an unnamed value.
    /// </summary>
    public enum PositionType
    {
        Head = 1,
        Bottom = 4,
        Top = 5,
        Center = 6,
        Body = 0,
        Move_Stopper = 7
    }

    public enum SkillAimationType
    {
        [Display(Name = "近接")] Short = 0,
        [Display(Name = "遠隔")] Long = 1,
        [Display(Name = "特別")] Special = 2
    }

    public enum VoiceType
    {
        BattleStart = 0,
        NormalAttack = 1,
        CriticalAttack = 2,
        CounterAttack = 3,
        SuddenAttack = 4,
        AdditionalAttack = 5,
        DefeatedEnemy = 6,
        Damage = 7,
        Pinch = 8,
        Block = 9,
        Recovery = 10,
        Revive = 11,
        Death = 12,
        Skill1 = 13,
        Skill2 = 14,
        NextWave = 15,
        Victory = 16,
        NarrowVictory = 17,
        ContinueRevive = 18,
        Result = 19,
        SubToMain = 20,
        SkillCutIn = 21,
        BurstReady = 22,
        BurstInvoke = 23,
        Debuff = 24,
        Continue = 25,
        /// <summary>
        /// 999999 sits far above the contiguous 0 to 25 range, so None never shares a number with a
        /// real voice kind.
        /// </summary>
        None = 999999
    }
}
