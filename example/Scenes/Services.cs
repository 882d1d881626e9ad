// Part of the host: the services every scene holds, as Unity scenes do so that each can be opened
// by itself. LUserLogic, UserAccount, MultiLanguageSupport and AdsController keep one copy across
// loads by their own Awake; the copies a later scene makes destroy themselves.
using UnityEngine;
using static Example.Scenes.Build;

namespace Example.Scenes
{
	/// <summary>
	/// Creates the objects every scene needs, in a fixed order, and returns a holder for those that
	/// scene builders use later. Create makes each service on its own object, then a
	/// MasterController object with the gate screen and the music as children, and wires both into
	/// the master. Several services are handed ones made just before them, so the order of the
	/// calls matters.
	/// </summary>
	public class Services
	{
		public MasterController master;
		public GateFadeScreen gate;
		public FadeSound music;
		public BonusToolsUnlockment toolUnlocks;
		public UserAccount userAccount;
		public MultiLanguageSupport mul;

		/// <summary>Creation order settles Awake order: the language, settings and connector first.</summary>
		public static Services Create(string musicClip)
		{
			Services s = new Services();
			Add<Camera>(Obj("Main Camera"));
			s.mul = Add<MultiLanguageSupport>(Obj("MultiLanguageSupport"), m => m.xmlDictionaryTextAsset = Data("Languages.xml"));
			Add<GlobalConfiguration>(Obj("GlobalConfiguration"));
			// The effect unlocks are built through Player.Prefab and given to the Connector as its
			// prefab, instead of being placed with Obj.
			GameObject unlocks = Player.Prefab("BonusEffectsUnlockment", go => Add<BonusEffectsUnlockment>(go, u => u.bonusEffectsUnlockment = Scenes.Data.BonusEffectUnlocks()));
			Add<Connector>(Obj("Connector"), c => c.bonusEffectsUnlockmentPrefab = unlocks);
			Add<AudioConfiguration>(Obj("AudioConfiguration"));
			s.toolUnlocks = Add<BonusToolsUnlockment>(Obj("BonusToolsUnlockment"), u => u.bonusToolsUnlockment = Scenes.Data.BonusToolUnlocks());
			BonusToolsReward reward = Add<BonusToolsReward>(Obj("BonusToolsReward"), r =>
			{
				// This needs the tool unlocks made just above, which is why they are created
				// before the reward.
				r.bonusToolsUnlockment = s.toolUnlocks;
				r.RewardsByStars = Scenes.Data.RewardsByStars();
				r.RewardsByLevel = Scenes.Data.RewardsByLevel();
			});
			Add<LUserLogic>(Obj("LUserLogic"), l => l.bonusToolsReward = reward);
			s.userAccount = Add<UserAccount>(Obj("UserAccount"));
			Add<AdsController>(Obj("AdsController"));
			Add<InputController>(Obj("InputController"));

			GameObject master = Obj("MasterController");
			GameObject gate = Obj("GateFadeScreen", master.transform);
			Sprite(gate, "Gate");
			Add<SortingLayer>(gate, l => l.sortingLayerName = LayerString.Top);
			// The gate starts in Show instead of Idle; show and hide each run 0.6 seconds and set
			// no next state.
			Animator gateAnimator = Animator(gate, Controller().Default("Show").On("show", "Show").On("hide", "Hide").State("Show", 0.6f).State("Hide", 0.6f));
			AudioSource close = SoundObj("CloseGate", gate.transform);
			AudioSource open = SoundObj("OpenGate", gate.transform);
			s.gate = Add<GateFadeScreen>(gate, g =>
			{
				g.animator = gateAnimator;
				g.audioSourceCloseGate = close;
				g.audioSourceOpenGate = open;
				g.showed = Vector3.zero;
				// The hidden position is 12 units above the shown one.
				g.hided = new Vector3(0f, 12f, 0f);
			});
			GameObject musicObject = Obj("FadeSound", master.transform);
			// The music follows the MUSIC option instead of Sound's SOUND default.
			AudioSource musicSource = Sound(musicObject, musicClip, GlobalConfiguration.ConfigurationType.MUSIC);
			s.music = Add<FadeSound>(musicObject, f =>
			{
				f.audioSource = musicSource;
				f.maxVolume = 1f;
				f.fadeSpeed = 1f;
			});
			// Made last, because its setter reads s.gate and s.music, which must already be set.
			s.master = Add<MasterController>(master, m =>
			{
				m.fadeScreen = s.gate;
				m.fadeSound = s.music;
			});
			return s;
		}
	}
}
