/// <summary>
/// Holds compile-time string constants that name sixteen achievements and one leaderboard, so
/// callers refer to each by field rather than repeating the literal. Because every member is a
/// const, its value is copied into each caller when it is compiled, so a changed value here reaches
/// dependent code only after that code is rebuilt. The class is static and has no state or methods.
/// </summary>
public static class GPGSIds
{
	public const string achievement_shield = "ACHIEVEMENT_SHIELD_ID";

	public const string achievement_hmg = "ACHIEVEMENT_HMG_ID";

	public const string achievement_modern_environment = "ACHIEVEMENT_MODERN_ENVIRONMENT_ID";

	public const string achievement_revolver = "ACHIEVEMENT_REVOLVER_ID";

	public const string achievement_minigun = "ACHIEVEMENT_MINIGUN_ID";

	public const string achievement_qk47 = "ACHIEVEMENT_QK47_ID";

	public const string achievement_cq16 = "ACHIEVEMENT_CQ16_ID";

	public const string achievement_slugger = "ACHIEVEMENT_SLUGGER_ID";

	public const string achievement_ancient_environment = "ACHIEVEMENT_ANCIENT_ENVIRONMENT_ID";

	public const string achievement_jungle_environment = "ACHIEVEMENT_JUNGLE_ENVIRONMENT_ID";

	public const string achievement_mountain_environment = "ACHIEVEMENT_MOUNTAIN_ENVIRONMENT_ID";

	public const string achievement_desert_safari_environment = "ACHIEVEMENT_DESERT_SAFARI_ENVIRONMENT_ID";

	public const string achievement_sniper = "ACHIEVEMENT_SNIPER_ID";

	public const string achievement_pistol = "ACHIEVEMENT_PISTOL_ID";

	public const string achievement_sc_rifle = "ACHIEVEMENT_SC_RIFLE_ID";

	public const string achievement_m8_shotgun = "ACHIEVEMENT_M8_SHOTGUN_ID";

	public const string leaderboard_score = "LEADERBOARD_SCORE_ID";
}
