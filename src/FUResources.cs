/// <summary>
/// Holds string constants that name achievements and leaderboards, so other code can use these
/// fields instead of typing the identifier strings. Each value follows one pattern: the words of
/// the field name, upper-cased, after an "ACHIEVEMENT_ID_" or "LEADERBOARD_ID_" prefix. Because the
/// members are const, the compiler copies each value into every place that uses it, so code built
/// against an older copy keeps the old string until it is rebuilt. The class is static, has no
/// state and needs no set-up.
/// </summary>
public static class FUResources
{
	/// <summary>
	/// Worked example of the naming pattern: the words "swipe_the_streets" become
	/// "SWIPE_THE_STREETS" and take the "ACHIEVEMENT_ID_" prefix. Keeping names and values in step
	/// lets a reader find a field from a value seen elsewhere.
	/// </summary>
	public const string achievement_swipe_the_streets = "ACHIEVEMENT_ID_SWIPE_THE_STREETS";

	public const string achievement_one_man_army = "ACHIEVEMENT_ID_ONE_MAN_ARMY";

	public const string achievement_monster_hunter = "ACHIEVEMENT_ID_MONSTER_HUNTER";

	public const string achievement_king_combo = "ACHIEVEMENT_ID_KING_COMBO";

	public const string achievement_berserker = "ACHIEVEMENT_ID_BERSERKER";

	public const string achievement_ninja_warrior = "ACHIEVEMENT_ID_NINJA_WARRIOR";

	public const string achievement_medal_of_honor = "ACHIEVEMENT_ID_MEDAL_OF_HONOR";

	/// <summary>
	/// The field name ends in an underscore but the value does not, so building the value from the
	/// name by the usual rule would give "ACHIEVEMENT_ID_ULTRA_COMBO_", which does not match this
	/// value.
	/// </summary>
	public const string achievement_ultra_combo_ = "ACHIEVEMENT_ID_ULTRA_COMBO";

	public const string achievement_adrenaline_dosis = "ACHIEVEMENT_ID_ADRENALINE_DOSIS";

	/// <summary>
	/// Same trailing underscore as above: the value is "ACHIEVEMENT_ID_AWESOME_COMBO", without it.
	/// </summary>
	public const string achievement_awesome_combo_ = "ACHIEVEMENT_ID_AWESOME_COMBO";

	public const string achievement_the_fire_dragon = "ACHIEVEMENT_ID_THE_FIRE_DRAGON";

	public const string achievement_red_menace = "ACHIEVEMENT_ID_RED_MENACE";

	public const string achievement_a_song_of_fire_and_thunder = "ACHIEVEMENT_ID_A_SONG_OF_FIRE_AND_THUNDER";

	public const string achievement_ninja_master = "ACHIEVEMENT_ID_NINJA_MASTER";

	public const string achievement_following_the_trace = "ACHIEVEMENT_ID_FOLLOWING_THE_TRACE";

	public const string achievement_punching_bag = "ACHIEVEMENT_ID_PUNCHING_BAG";

	/// <summary>
	/// Leaderboard constants are mixed in among the achievement ones rather than grouped. They are
	/// told apart only by the "leaderboard_" name prefix and the "LEADERBOARD_ID_" value prefix.
	/// There are six: five stage boards and one total score.
	/// </summary>
	public const string leaderboard_zombies_stage = "LEADERBOARD_ID_ZOMBIES_STAGE";

	/// <summary>
	/// Unlike the five stage leaderboards, this one is not tied to a stage name.
	/// </summary>
	public const string leaderboard_total_score = "LEADERBOARD_ID_TOTAL_SCORE";

	public const string achievement_underground_problems = "ACHIEVEMENT_ID_UNDERGROUND_PROBLEMS";

	public const string achievement_highway_to_hell = "ACHIEVEMENT_ID_HIGHWAY_TO_HELL";

	public const string achievement_wrecker = "ACHIEVEMENT_ID_WRECKER";

	public const string achievement_advanced_tactics = "ACHIEVEMENT_ID_ADVANCED_TACTICS";

	public const string achievement_royal_rumble = "ACHIEVEMENT_ID_ROYAL_RUMBLE";

	public const string achievement_sword_without_edge = "ACHIEVEMENT_ID_SWORD_WITHOUT_EDGE";

	public const string leaderboard_mobsters_stage = "LEADERBOARD_ID_MOBSTERS_STAGE";

	public const string achievement_death_race = "ACHIEVEMENT_ID_DEATH_RACE";

	public const string achievement_welcome_to_the_jungle = "ACHIEVEMENT_ID_WELCOME_TO_THE_JUNGLE";

	public const string achievement_carnage = "ACHIEVEMENT_ID_CARNAGE";

	public const string achievement_master_striker = "ACHIEVEMENT_ID_MASTER_STRIKER";

	public const string achievement_martial_law = "ACHIEVEMENT_ID_MARTIAL_LAW";

	public const string achievement_dangerous_streets = "ACHIEVEMENT_ID_DANGEROUS_STREETS";

	public const string achievement_defeating_death = "ACHIEVEMENT_ID_DEFEATING_DEATH";

	public const string achievement_rooftop_showdown = "ACHIEVEMENT_ID_ROOFTOP_SHOWDOWN";

	public const string achievement_taking_out_the_trash = "ACHIEVEMENT_ID_TAKING_OUT_THE_TRASH";

	public const string achievement_terror_of_mobsters = "ACHIEVEMENT_ID_TERROR_OF_MOBSTERS";

	public const string achievement_ninja_legend = "ACHIEVEMENT_ID_NINJA_LEGEND";

	public const string leaderboard_bodyguards_stage = "LEADERBOARD_ID_BODYGUARDS_STAGE";

	public const string achievement_toxic_rain = "ACHIEVEMENT_ID_TOXIC_RAIN";

	public const string achievement_the_blue_thunder = "ACHIEVEMENT_ID_THE_BLUE_THUNDER";

	public const string achievement_the_diva_queen = "ACHIEVEMENT_ID_THE_DIVA_QUEEN";

	public const string achievement_broken_gang = "ACHIEVEMENT_ID_BROKEN_GANG";

	public const string achievement_inparting_discipline = "ACHIEVEMENT_ID_INPARTING_DISCIPLINE";

	public const string leaderboard_ninjas_stage = "LEADERBOARD_ID_NINJAS_STAGE";

	public const string achievement_zombies_tamer = "ACHIEVEMENT_ID_ZOMBIES_TAMER";

	public const string achievement_the_living_dead = "ACHIEVEMENT_ID_THE_LIVING_DEAD";

	public const string leaderboard_soldiers_stage = "LEADERBOARD_ID_SOLDIERS_STAGE";

	public const string achievement_mobster_crusher = "ACHIEVEMENT_ID_MOBSTER_CRUSHER";

	public const string achievement_hostile_clan = "ACHIEVEMENT_ID_HOSTILE_CLAN";

	public const string achievement_chasing_death = "ACHIEVEMENT_ID_CHASING_DEATH";

	public const string achievement_annihilation = "ACHIEVEMENT_ID_ANNIHILATION";

	public const string achievement_lesson_of_manners = "ACHIEVEMENT_ID_LESSON_OF_MANNERS";

	public const string achievement_fast_blows = "ACHIEVEMENT_ID_FAST_BLOWS";

	/// <summary>
	/// All values are distinct, so no two fields name the same achievement or leaderboard.
	/// </summary>
	public const string achievement_mobsters_smasher = "ACHIEVEMENT_ID_MOBSTERS_SMASHER";
}
