// Stands in for the Unity scene files: builds each scene by name with only the objects that the
// scripts reference, joined as the scripts expect, and fills the Database's inspector tables. Art and
// music are blank placeholders that carry only a name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	/// <summary>
	/// Each builder is registered under the name that SceneManager.LoadScene is given;
	/// ConsolePlayer starts with "Boot".
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Boot", BootScene);
		Host.RegisterScene("Title", TitleScene);
		Host.RegisterScene("Opening", OpeningScene);
		Host.RegisterScene("Main", MainScene);
		Host.RegisterScene("City", CityScene);
		Host.RegisterScene("Ingredients", IngredientsScene);
		Host.RegisterScene("Recipe", RecipeScene);
		Host.RegisterScene("Sales", SalesScene);
		Host.RegisterScene("Ending", EndingScene);
	}

	/// <summary>
	/// Without a parent the new object stays a scene root. With one, SetParent takes it out of the
	/// roots and adds it to the parent's children.
	/// </summary>
	static GameObject Make(string name, GameObject parent)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
			obj.transform.SetParent(parent.transform, false);
		return obj;
	}

	static Text MakeText(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static GameObject Canvas()
	{
		GameObject canvas = Make("Canvas", null);
		// The tag lets GameObject.FindGameObjectWithTag("Canvas") return this root while it is
		// active.
		canvas.tag = "Canvas";
		return canvas;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static Sprite Blank(string name)
	{
		return new Sprite { name = name };
	}

	static T Menu<T>(string name, GameObject parent, GameObject optionObject, params string[] labels) where T : ListMenu, new()
	{
		T menu = Make(name, parent).AddComponent<T>();
		menu.optionObject = optionObject;
		// With no labels, Options is an empty list, as for the two ingredient menus.
		menu.Options = new List<string>(labels);
		return menu;
	}

	static GameObject Prefab(Component component)
	{
		// Host.Prefab is given the component's object, and the object it returns is what the
		// scene's fields keep.
		return Host.Prefab(component.gameObject);
	}

	/// <summary>
	/// The plain option: a Button with a SimpleOption whose textObject is a child Text.
	/// </summary>
	static GameObject OptionPrefab()
	{
		GameObject option = Make("Option", null);
		option.AddComponent<Button>();
		// The Label child carries the Text, and ConsolePlayer finds the option's Button by walking
		// up from it.
		option.AddComponent<SimpleOption>().textObject = MakeText("Label", option).gameObject;
		return Host.Prefab(option);
	}

	static void BootScene()
	{
		GameObject boot = Make("Boot", null);
		boot.AddComponent<GameC>();
		boot.AddComponent<Data>();
		// The inspector tables are filled right after Database is added, before BGManager, InputC
		// and StartC are added.
		FillDatabase(boot.AddComponent<Database>());
		boot.AddComponent<AudioSource>();
		// AddComponent calls Host.Wake at once. So the AudioSource is already on the object when
		// BGManager is added, and autoPlay and Fade are set only after that call.
		BGManager bgm = boot.AddComponent<BGManager>();
		bgm.autoPlay = true;
		bgm.Fade = 1.0f;
		boot.AddComponent<InputC>();
		boot.AddComponent<StartC>();
	}

	/// <summary>
	/// Some tables run in parallel. There is one icon per ingredient in the same order, twelve
	/// endings with twelve tints listed in the same order, and eight attributes in the order that
	/// the Recipe scene's attribute list repeats.
	/// </summary>
	static void FillDatabase(Database db)
	{
		db.trends = new List<string> { "Honey", "Perfume", "Vinegar", "Scented Water", "Mud Baths", "Candy", "Cocao", "Vegetables", "Meat", "Alcohol" };
		db.potionAttributes = new List<string> { "Poison", "Narcotic", "Aphrodisiac", "Bliss", "Relaxing", "Respiratory", "Clarity", "Cleansing" };
		db.potionParams = new List<string>();
		db.cityParams = new List<string>();
		// There are twelve ingredients, each with a mana, a cost and five values.
		db.ingredients = new List<d_Ingredient>
		{
			Ingredient("Rose Petal", 3, 10, 1, 4, 2, 4, 1),
			Ingredient("Nightshade", 6, 30, 5, 1, 0, 1, 2),
			Ingredient("Honeycomb", 2, 8, 0, 4, 1, 2, 3),
			Ingredient("Mandrake Root", 7, 40, 3, 2, 4, 0, 2),
			Ingredient("Mint Leaf", 2, 6, 0, 2, 1, 5, 1),
			Ingredient("Sulphur", 5, 25, 4, 0, 3, 0, 4),
			Ingredient("Lavender", 3, 12, 0, 5, 0, 4, 2),
			Ingredient("Toadstool", 4, 15, 4, 1, 5, 1, 0),
			Ingredient("Sea Salt", 1, 5, 1, 0, 2, 3, 5),
			Ingredient("Dragon Pepper", 8, 60, 2, 1, 5, 0, 3),
			Ingredient("Moonflower", 9, 80, 1, 3, 3, 3, 3),
			Ingredient("Willow Bark", 4, 20, 0, 3, 0, 5, 2),
		};
		db.ingredientIcons = new List<Sprite>();
		foreach (d_Ingredient ingredient in db.ingredients)
			db.ingredientIcons.Add(Blank("icon " + ingredient.name));
		db.months = new List<string> { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
		db.weeks = new List<string> { "Week 1", "Week 2", "Week 3", "Week 4" };
		db.endings = new List<string>
		{
			"The city thrives on your remedies. Its people live long and well, and they remember the shop.",
			"Your love potions sour a quiet city. Few couples are left, and the shop closes unmourned.",
			"Your love potions fill the city with weddings. The shop closes to the sound of bells.",
			"The city sleeps in a narcotic haze. Nobody notices when the shop's door stays shut.",
			"Poison was your best seller. The guard comes for you the day the shop closes.",
			"Your clarity tonics sharpen the city. Its scholars name a street after the shop.",
			"The city has never been so happy. You close the shop with a full heart.",
			"The city bustles as never before. Your old shop becomes a busy inn.",
			"You close the shop and retire quietly. Life in the city goes on.",
			"Your debts follow you out of the city. The shop is sold to pay them.",
			"Once more you close the shop and retire. The city hardly notices.",
			"The city is dead. No one is left to buy a potion, or to sell one to.",
		};
		db.endingTints = new List<Color>
		{
			new Color(0.6f, 1, 0.6f), new Color(0.5f, 0.4f, 0.6f), new Color(1, 0.7f, 0.8f), new Color(0.6f, 0.5f, 0.8f),
			new Color(0.4f, 0.8f, 0.3f), new Color(0.7f, 0.9f, 1), new Color(1, 0.9f, 0.5f), new Color(1, 0.8f, 0.6f),
			Color.white, new Color(0.6f, 0.6f, 0.6f), Color.white, new Color(0.3f, 0.3f, 0.3f),
		};
	}

	static d_Ingredient Ingredient(string name, int mana, int cost, params int[] values)
	{
		// The trailing numbers become the values in order. So Ingredient("Sea Salt", 1, 5, 1, 0,
		// 2, 3, 5) gives mana 1, cost 5 and values [1, 0, 2, 3, 5].
		return new d_Ingredient { name = name, mana = mana, cost = cost, values = new List<int>(values) };
	}

	static void TitleScene()
	{
		GameObject canvas = Canvas();
		// Each scene with menus builds its own option template rather than sharing one across
		// scenes.
		GameObject option = OptionPrefab();
		Image logo = Make("Logo", canvas).AddComponent<Image>();
		ImageAnimator animator = logo.gameObject.AddComponent<ImageAnimator>();
		animator.frames = new List<Sprite> { Blank("logo 1"), Blank("logo 2"), Blank("logo 3") };
		animator.image = logo;
		animator.timePerFrame = 0.5f;
		// The Image starts on the first of the three frames. At 0.5 s per picture, each one lasts
		// 15 of ConsolePlayer's 1/30 s frames.
		logo.sprite = animator.frames[0];
		TitleSceneC scene = Make("Scene", null).AddComponent<TitleSceneC>();
		// The title menu sits under the canvas from the start. The confirmation is built as a
		// root, and only what Host.Prefab returns is kept.
		scene.titleMenu = Menu<mStandard>("TitleMenu", canvas, option, "New Game", "Continue", "Quit").gameObject;
		scene.newGameConfirm = Prefab(Menu<mStandard>("NewGameConfirm", null, option, "Yes", "No"));
		scene.bgm = Clip("title");
	}

	static void OpeningScene()
	{
		GameObject canvas = Canvas();
		Make("Scene", null).AddComponent<OpeningSceneC>().bgm = Clip("opening");
		Text text = MakeText("Opening", canvas);
		MessageDisplay message = text.gameObject.AddComponent<MessageDisplay>();
		message.text = text;
		// At 0.04 s per letter, each letter takes a little more than one 1/30 s frame, and the 2 s
		// countdown is 60 frames.
		message.timePerLetter = 0.04f;
		message.countdown = 2.0f;
		// Once this is shown, the line breaks make ConsolePlayer print this Text as "Opening:"
		// followed by indented lines.
		message.message = "Your aunt has left you her potion shop.\nBuy ingredients, brew recipes and sell them,\nand mind what your potions do to the city.";
	}

	static void MainScene()
	{
		GameObject canvas = Canvas();
		GameObject option = OptionPrefab();
		MainSceneC scene = Make("Scene", null).AddComponent<MainSceneC>();
		// The main menu needs no field: it lives under the canvas, and the return value is
		// dropped.
		Menu<mStandard>("MainMenu", canvas, option, "City", "Ingredients", "Recipes", "Sell Potions", "Close Shop", "System");
		// The system and close-shop menus are built as roots and kept only through what
		// Host.Prefab returns.
		scene.systemMenu = Prefab(Menu<mStandard>("SystemMenu", null, option, "Save", "To Title", "Quit", "Back"));
		scene.closeShopMenu = Prefab(Menu<mStandard>("CloseShopMenu", null, option, "Yes, Close Shop", "No, Not Yet"));
		scene.bgm = Clip("main");
		MakeText("Calendar", canvas).gameObject.AddComponent<DisplayYear>();
	}

	static void CityScene()
	{
		GameObject canvas = Canvas();
		GameObject option = OptionPrefab();
		CityC scene = Make("Scene", null).AddComponent<CityC>();
		scene.bgm = Clip("city");
		scene.clueMenu = Menu<mStandard>("ClueMenu", canvas, option, "Ask around (200G)", "Investigator (400G)", "Social Life (900G)", "Back");
		CityData data = Make("CityData", canvas).AddComponent<CityData>();
		// v0 to v4 are plain Texts, while each d Text also gets a ColorNumber through Colored. All
		// of them are children of the CityData object.
		data.v0 = MakeText("v0", data.gameObject);
		data.v1 = MakeText("v1", data.gameObject);
		data.v2 = MakeText("v2", data.gameObject);
		data.v3 = MakeText("v3", data.gameObject);
		data.v4 = MakeText("v4", data.gameObject);
		data.d0 = Colored(MakeText("d0", data.gameObject));
		data.d1 = Colored(MakeText("d1", data.gameObject));
		data.d2 = Colored(MakeText("d2", data.gameObject));
		data.d3 = Colored(MakeText("d3", data.gameObject));
		data.d4 = Colored(MakeText("d4", data.gameObject));
		data.d20 = Colored(MakeText("d20", data.gameObject));
		data.d21 = Colored(MakeText("d21", data.gameObject));
		data.d22 = Colored(MakeText("d22", data.gameObject));
		data.d23 = Colored(MakeText("d23", data.gameObject));
		data.d24 = Colored(MakeText("d24", data.gameObject));
		MakeText("Trends", canvas).gameObject.AddComponent<DisplayTrends>();
		MakeText("Calendar", canvas).gameObject.AddComponent<DisplayYear>();
	}

	static Text Colored(Text text)
	{
		// Returns the same Text, so the call can wrap MakeText where a field is assigned.
		text.gameObject.AddComponent<ColorNumber>();
		return text;
	}

	static void IngredientsScene()
	{
		GameObject canvas = Canvas();
		GameObject ingredientOption = Make("IngredientOption", null);
		ingredientOption.AddComponent<Button>();
		IngredientOption shown = ingredientOption.AddComponent<IngredientOption>();
		shown.textObject = MakeText("Label", ingredientOption).gameObject;
		shown.iconObject = Make("Icon", ingredientOption).AddComponent<Image>().gameObject;
		// The Bought Toggle is a child of the object holding the Button, so ConsolePlayer prints
		// each ingredient option with [on] or [off].
		shown.toggleObject = Make("Bought", ingredientOption).AddComponent<Toggle>().gameObject;
		Host.Prefab(ingredientOption);

		IngredientsC scene = Make("Scene", null).AddComponent<IngredientsC>();
		scene.bgm = Clip("shop");
		// Built with no labels, so Options starts empty, and doneOptionObject gets its own plain
		// option template.
		mIngredient menu = Menu<mIngredient>("IngredientMenu", canvas, ingredientOption);
		menu.doneOptionObject = OptionPrefab();
		scene.ingredients = menu;
		IngredientData data = Make("IngredientData", canvas).AddComponent<IngredientData>();
		// The scene and IngredientData hold the same menu component.
		data.ingredients = menu;
		data.values = MakeText("Values", data.gameObject);
		scene.totalCostText = MakeText("TotalCost", canvas);
	}

	static void RecipeScene()
	{
		GameObject canvas = Canvas();
		GameObject option = OptionPrefab();
		RecipeC scene = Make("Scene", null).AddComponent<RecipeC>();
		scene.bgm = Clip("workshop");
		Menu<mStandard>("RecipeMenu", canvas, option, "Choose Recipe", "Add Ingredients", "Add Attributes", "Clear Attributes", "Clear Recipe", "Back");
		scene.recipeList = RecipeList(option);

		GameObject addOption = Make("AddOption", null);
		addOption.AddComponent<Button>();
		IngredientAddOption added = addOption.AddComponent<IngredientAddOption>();
		added.textObject = MakeText("Label", addOption).gameObject;
		added.iconObject = Make("Icon", addOption).AddComponent<Image>().gameObject;
		Host.Prefab(addOption);
		mAddIngredient addList = Menu<mAddIngredient>("AddIngredientList", null, addOption);
		// The add list's done option uses the scene's plain option template, the same one the
		// recipe menu uses.
		addList.doneOptionObject = option;
		scene.addIngredientList = Prefab(addList);

		// The attribute labels follow Database.potionAttributes in the same order, with Done added
		// as a ninth option.
		scene.attributeList = Prefab(Menu<mStandard>("AttributeList", null, option, "Poison", "Narcotic", "Aphrodisiac", "Bliss", "Relaxing", "Respiratory", "Clarity", "Cleansing", "Done"));
		scene.ingredientInfo = MakeText("IngredientInfo", canvas).gameObject;
		scene.ingredientInfo.AddComponent<DisplayIngredientInfo>();
		// Deactivated only after its component is added, so Host.Wake has already run for it.
		// While it is inactive, ConsolePlayer prints nothing of it.
		scene.ingredientInfo.SetActive(false);
		RecipeDisplay<RecipeBuild>(canvas);
		MakeText("RecipeSlot", canvas).gameObject.AddComponent<DisplayRecipeSlot>();
	}

	static GameObject RecipeList(GameObject option)
	{
		// Each call builds a separate list, so the Recipe and Sales scenes get their own.
		return Prefab(Menu<mStandard>("RecipeList", null, option, "Recipe 1", "Recipe 2", "Recipe 3", "Recipe 4", "Recipe 5", "Done"));
	}

	/// <summary>
	/// RecipeBuild or RecipeReview, which share their fields: containers for the recipe's ingredients
	/// and attributes, the stats and cost Texts, and the two small option prefabs.
	/// </summary>
	static void RecipeDisplay<T>(GameObject canvas) where T : MonoBehaviour, new()
	{
		// This template has no Button. Unless it is placed under one, ConsolePlayer prints its
		// Text as a plain "Ingredient: ..." line, and point or click cannot pick it.
		GameObject ingredientObject = Make("SmallIngredient", null);
		IngredientOptionSmall small = ingredientObject.AddComponent<IngredientOptionSmall>();
		small.textObject = MakeText("Ingredient", ingredientObject).gameObject;
		small.iconObject = Make("Icon", ingredientObject).AddComponent<Image>().gameObject;
		Host.Prefab(ingredientObject);

		GameObject attributeObject = Make("SmallAttribute", null);
		AttributeOption attribute = attributeObject.AddComponent<AttributeOption>();
		attribute.textObject = MakeText("Attribute", attributeObject).gameObject;
		Image icon = Make("Icon", attributeObject).AddComponent<Image>();
		// The attribute icon has a named sprite and prints as "[attribute]". The ingredient icon
		// has none and prints as "[no image]" until something sets one.
		icon.sprite = Blank("attribute");
		attribute.iconObject = icon.gameObject;
		Host.Prefab(attributeObject);

		// The object is named after the type, RecipeBuild or RecipeReview.
		GameObject display = Make(typeof(T).Name, canvas);
		// dynamic lets the same assignments serve both types, which T's constraint does not name.
		// The fields are bound by name at run time, so a wrong field name throws when the scene is
		// built, not at compile time.
		dynamic fields = display.AddComponent<T>();
		fields.ingredients = Make("Ingredients", display);
		fields.attributes = Make("Attributes", display);
		fields.stats = MakeText("Stats", display).gameObject;
		fields.cost = MakeText("Cost", display).gameObject;
		fields.ingredientObject = ingredientObject;
		fields.attributeObject = attributeObject;
	}

	static void SalesScene()
	{
		GameObject canvas = Canvas();
		GameObject option = OptionPrefab();
		SalesC scene = Make("Scene", null).AddComponent<SalesC>();
		scene.bgm = Clip("market");
		scene.bgmRun = Clip("selling");
		// At 1/30 s a frame, 0.5 s per week is 15 frames and the 3 s final pause is 90 frames.
		scene.timePerWeek = 0.5f;
		scene.finalPause = 3.0f;
		scene.salesMenu = Menu<mStandard>("SalesMenu", canvas, option, "Choose Recipe", "Profit Margin", "Start Selling", "Back");
		scene.recipeList = RecipeList(option);
		scene.profitMargin = Prefab(Menu<mStandard>("ProfitMargin", null, option, "Cost +5%", "Cost +10%", "Cost +20%", "Cost +30%", "Cost +40%", "Cost +50%", "Cost +60%"));

		// The sales run is built as one root holding mWaitForInput, SalesData and their Texts, and
		// scene.sales keeps what Host.Prefab returns for it.
		GameObject sales = Make("SalesRun", null);
		sales.AddComponent<mWaitForInput>().optionObject = option;
		SalesData data = sales.AddComponent<SalesData>();
		data.month = MakeText("Month", sales);
		data.sold = MakeText("Sold", sales);
		data.costs = MakeText("Costs", sales);
		data.profits = MakeText("Profits", sales);
		data.v0 = Colored(MakeText("v0", sales));
		data.v1 = Colored(MakeText("v1", sales));
		data.v2 = Colored(MakeText("v2", sales));
		data.v3 = Colored(MakeText("v3", sales));
		data.v4 = Colored(MakeText("v4", sales));
		scene.sales = Host.Prefab(sales);

		// RecipeReview gets the same fields as the Recipe scene's RecipeBuild.
		RecipeDisplay<RecipeReview>(canvas);
		MakeText("RecipeForSale", canvas).gameObject.AddComponent<DisplayRecipeForSale>();
	}

	static void EndingScene()
	{
		GameObject canvas = Canvas();
		Make("Scene", null).AddComponent<EndingC>().bgm = Clip("ending");
		Image image = Make("EndingImage", canvas).AddComponent<Image>();
		image.sprite = Blank("ending");
		Text text = MakeText("Ending", canvas);
		MessageDisplay message = text.gameObject.AddComponent<MessageDisplay>();
		message.text = text;
		// The message starts empty. ChooseEndingText, added after MessageDisplay, is handed the
		// same Text and the ending Image.
		message.message = "";
		message.timePerLetter = 0.04f;
		message.countdown = 3.0f;
		ChooseEndingText choose = text.gameObject.AddComponent<ChooseEndingText>();
		choose.endingText = text;
		choose.endingImage = image;
	}
}
