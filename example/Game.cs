// The game's start outside Unity: plays the engine's part and no more. Build() makes the scene the game
// would load from the project's classes; Main runs its frames and passes on a player's commands, one a line:
// tap NAME, hold NAME SECONDS, wait SECONDS, pause, resume, gameover SCORE (stands in for a finished flight).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
	static BestScoreDisplay s_bestScore;

	public static void Main()
	{
		Build();
		Host.Run(0.5f);
		PrintScreen();

		string line;
		while((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Command(line);
			PrintScreen();
		}
	}

	public static void Build()
	{
		SceneManager.LoadScene("Game");

		GameObject managers = new GameObject("managers");
		managers.AddComponent<PopupManager>();
		managers.AddComponent<ResourceManager>();
		managers.AddComponent<GameManager>();
		AudioManager audio = managers.AddComponent<AudioManager>();
		audio.m_sfxSource = managers.AddComponent<AudioSource>();
		audio.Clips = new AudioManager.AudioClips { spawnPeople = new AudioClip { name = "spawnPeople" }, rocketConstruct = new AudioClip { name = "rocketConstruct" } };
		managers.AddComponent<IAPManager>();
		managers.AddComponent<RocketCustomization>().Items = new[]
		{
			new CustomizationItem { Name = "Classic", Color = Color.white },
			new CustomizationItem { Name = "Mars Red", Color = new Color(0.8f, 0.2f, 0.1f) },
			new CustomizationItem { Name = "Gold", Color = new Color(1f, 0.8f, 0.2f) }
		};
		IngameUIManager ui = managers.AddComponent<IngameUIManager>();
		managers.AddComponent<TimeManager>();
		new GameObject("social").AddComponent<SocialManager>();

		ui.MainPage = Make("mainPage", null).AddComponent<MainPage>();
		ui.MainPage.m_coinText = Label("coins", ui.MainPage.gameObject, "");
		ui.m_enginePieceTexts = new[] { Label("engines", ui.MainPage.gameObject, "") };
		s_bestScore = Make("bestScoreDisplay", null).AddComponent<BestScoreDisplay>();
		s_bestScore.m_content = Make("bestScoreContent", s_bestScore.gameObject);
		s_bestScore.m_scoreText = Label("bestScore", s_bestScore.m_content, "");

		Rocket rocket = Make("rocket", null).AddComponent<Rocket>();
		rocket.m_enginePieces = new Image[18];
		for(int i = 0; i < 18; i++)
			rocket.m_enginePieces[i] = Make("engine" + i, rocket.gameObject).AddComponent<Image>();
		Make("tower", null).AddComponent<RocketTower>();
		GameObject effects = Make("effects", null);
		effects.AddComponent<RocketEffects>().m_constructParticle = effects.AddComponent<ParticleSystem>();
		ExplosionFlash flash = Make("flash", null).AddComponent<ExplosionFlash>();
		flash.m_content = Make("flashContent", flash.gameObject);
		flash.m_content.SetActive(false);

		ButtonAddPiece addPiece = Tappable("addEngine", null, "").gameObject.AddComponent<ButtonAddPiece>();
		addPiece.GetComponent<Button>().onClick.AddListener(addPiece.AddPiece);
		addPiece.m_priceText = addPiece.GetComponent<Text>();
		addPiece.m_coinIcon = Make("coinIcon", addPiece.gameObject).AddComponent<Image>();
		addPiece.m_textEnabledColor = Color.white;
		addPiece.m_textDisabledColor = addPiece.m_iconDisabledColor = new Color(0.5f, 0.5f, 0.5f);
		addPiece.m_tutorial = Label("tutorial", addPiece.gameObject, "Tap to build an engine!").gameObject;

		ui.m_colonizationContent = Make("colonization", null);
		ui.m_colonizationContent.SetActive(false);
		ButtonAddPeople addPeople = Make("addPerson", ui.m_colonizationContent).AddComponent<ButtonAddPeople>();
		addPeople.m_priceTexts = new[] { addPeople.gameObject.AddComponent<Text>() };
		addPeople.m_contentActive = Label("buyPerson", addPeople.gameObject, "Buy a person").gameObject;
		addPeople.m_contentNotActive = Label("needCoins", addPeople.gameObject, "Not enough coins").gameObject;

		ui.m_welcomePopup = MakePopup<Popup>("welcome");
		Label("welcomeTitle", ui.m_welcomePopup.m_content, "Welcome back! Coins earned while away:");
		ui.m_welcomeCoinsText = Label("welcomeCoins", ui.m_welcomePopup.m_content, "");

		SettingsPage settings = MakePopup<SettingsPage>("settings");
		Tappable("settingsOpen", null, "Settings").gameObject.AddComponent<PopupOpenButton>().m_popup = settings;
		settings.m_buttonsContent = Make("settingsButtons", settings.m_content);
		Tappable("rate", settings.m_buttonsContent, "Rate this app").onClick.AddListener(settings.RateThisApp);
		Button audioButton = Tappable("audio", settings.m_buttonsContent, null);
		audioButton.onClick.AddListener(settings.ToggleAudio);
		settings.m_audioButton = audioButton.gameObject.AddComponent<ToggleButton>();
		settings.m_audioButton.m_onContent = Label("audioOn", audioButton.gameObject, "Audio: on").gameObject;
		settings.m_audioButton.m_offContent = Label("audioOff", audioButton.gameObject, "Audio: off").gameObject;
		Tappable("restore", settings.m_buttonsContent, "Restore purchases").onClick.AddListener(settings.RestorePurchases);
		settings.m_restoreContent = Label("restoring", settings.m_content, "Restoring...").gameObject;
		settings.m_restoredContent = Label("restored", settings.m_content, "Purchases restored").gameObject;
		settings.m_restoreFailedContent = Label("restoreFailed", settings.m_content, "Restore failed").gameObject;
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button Tappable(string name, GameObject parent, string text)
	{
		GameObject go = text != null ? Label(name, parent, text).gameObject : Make(name, parent);
		return go.AddComponent<Button>();
	}

	static T MakePopup<T>(string name) where T : Popup, new()
	{
		T popup = Make(name, null).AddComponent<T>();
		popup.m_animator = popup.gameObject.AddComponent<Animation>();
		foreach(string clip in new[] { "PopupAppear", "PopupDisappear" })
			popup.m_animator.AddClip(new AnimationClip { name = clip, length = 0.25f }, clip);
		popup.m_content = Make(name + "Content", popup.gameObject);
		popup.m_content.SetActive(false);
		Tappable(name + "Close", popup.m_content, "Close").gameObject.AddComponent<PopupCloseButton>();
		return popup;
	}

	public static GameObject Find(string name)
	{
		return Host.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		float number;
		float.TryParse(words.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);

		switch(words.FirstOrDefault())
		{
			case "tap": Press(name, 0f); break;
			case "hold": Press(name, number); break;
			case "wait": Host.Run(number); break;
			case "pause": Host.Pause(true); break;
			case "resume": Host.Pause(false); break;
			case "gameover":
				GameManager.Instance.Score = (int)number;
				GameManager.Instance.GameOver();
				s_bestScore.Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		Host.Run(0.5f);
	}

	static void Press(string name, float seconds)
	{
		GameObject target = Find(name);
		if(target == null)
		{
			Console.WriteLine("nothing named \"" + name + "\" on screen");
			return;
		}

		IPointerDownHandler down = target.GetComponent<IPointerDownHandler>();
		if(down != null)
			down.OnPointerDown(new PointerEventData());
		Host.Run(seconds);
		IPointerUpHandler up = target.GetComponent<IPointerUpHandler>();
		if(up != null)
			up.OnPointerUp(new PointerEventData());

		Button button = target.GetComponent<Button>();
		if(button != null)
			button.onClick.Invoke();
	}

	static void PrintScreen()
	{
		foreach(GameObject go in Host.Objects)
		{
			Text text = go.GetComponent<Text>();
			if(text != null && go.activeInHierarchy)
				Console.WriteLine("  " + go.name + ": " + text.text + (text.color.Equals(Color.white) ? "" : " (greyed)"));
		}
	}
}
