/*
 * Runs a text front end over the game. Main seeds Unity's random generator from an optional first
 * argument, registers the scenes, loads the title and advances the engine half a second before
 * printing the first screen. Each input line is then matched against a button table that Buttons
 * rebuilds from whichever panels and controls are active at that moment, so the commands on offer
 * change with the screen. A matched button is invoked and the engine runs 0.5 s, while "wait N"
 * runs N seconds; either way Screen then prints the new state. Screen and Buttons both tell the
 * title from a level by whether a TitleControll exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: starts at the title, runs the frame loop, turns each typed command into the button
// that the screen has, and prints the screen as its UI objects show it.
public static class Program
{
    // What the car can meet or shoot, listed on the screen when the camera sees it.
    static readonly Type[] Meetable =
    {
        typeof(CorujaObj), typeof(DementadorObject), typeof(DiabreteObj), typeof(CollectSpell), typeof(CollectBag),
        typeof(CollectRepairWagon), typeof(VelocityObject), typeof(Boss01), typeof(FireBoss), typeof(RewardObj)
    };

    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // A first argument that is not an integer makes int.Parse throw before any scene is
            // registered.
            UnityEngine.Random.InitState(int.Parse(args[0]));
        }
        Scenes.Add();
        // LoadScene only records the builder to run at the end of a frame, so Engine.Run has to
        // come before Screen, which would otherwise find nothing built yet.
        SceneManager.LoadScene("title");
        Engine.Run(0.5f);
        Console.WriteLine(Screen());
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : string.Empty;
            // Rebuilt on every line so its keys follow the panels opened or closed by the last
            // run. It is built before the checks so that the help message lists exactly these
            // keys.
            Dictionary<string, Action> buttons = Buttons();
            // TryParse below overwrites this even when it fails. A failed parse sends the line to
            // the unknown-command branch, so only a parsed value or this 0.5 s default ever
            // reaches Engine.Run.
            float seconds = 0.5f;
            if (command == "quit")
            {
                return;
            }
            // Parsing ignores the culture: "wait 2.5" runs 2.5 s, while "wait 2,5" or a bare
            // "wait" fails the test and is reported as unknown.
            if (command == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Engine.Run(seconds);
            }
            else if (buttons.ContainsKey(command))
            {
                buttons[command]();
                Engine.Run(seconds);
            }
            else
            {
                // continue skips printing the screen, since no time has passed.
                Console.WriteLine("Unknown command '" + line.Trim() + "'. Commands: " + string.Join(", ", buttons.Keys) + ", wait N, quit");
                continue;
            }
            Console.WriteLine(Screen());
        }
    }

    /// <summary>
    /// Returns null when no live object of that type exists; the title and level branches depend on
    /// that null.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    /// <summary>
    /// On the title only title buttons are offered, and the level checks are never reached; close,
    /// next and exit appear only while their panel or button is active. In a level the control
    /// buttons need the joystick object active and restart/home need the scores panel active, so a
    /// screen with neither yields an empty table.
    /// </summary>
    static Dictionary<string, Action> Buttons()
    {
        var buttons = new Dictionary<string, Action>();
        TitleControll title = Find<TitleControll>();
        if (title != null)
        {
            TutorialControll tutorial = Find<TutorialControll>();
            GameServicesModal services = Find<GameServicesModal>();
            buttons["play"] = () => { title.SoundBtnPlay(); title.LoadScene(); };
            buttons["about"] = title.ShowAbout;
            buttons["more"] = title.MoreApps;
            buttons["tutorial"] = tutorial.ShowTutorial;
            buttons["leaderboard"] = services.ShowLeaderb;
            buttons["achievements"] = services.ShowAchievements;
            if (title.PanelAbout.activeSelf)
            {
                buttons["close"] = title.CloseAbout;
            }
            if (tutorial.panelTutorial.activeSelf)
            {
                buttons["next"] = tutorial.NextTuto;
                if (tutorial.btnExit.activeSelf)
                {
                    buttons["exit"] = tutorial.CloseTutorial;
                }
            }
            return buttons;
        }
        PlayerControll player = Find<PlayerControll>();
        UIManager ui = Find<UIManager>();
        if (ui.joystick.activeSelf)
        {
            // Press and release both happen within one command, before any time runs.
            buttons["up"] = () => { player.BoostUp(); player.StopUp(); };
            buttons["down"] = () => { player.BoostDown(); player.StopDown(); };
            buttons["spell"] = player.FireFront;
            buttons["bag"] = player.FireBack;
            buttons["repair"] = player.FireRepair;
            buttons["stone"] = player.FirePhilosofalStone;
        }
        // activeSelf offers these even if PanelMenu above the scores panel is hidden.
        if (ui.panelImage.activeSelf)
        {
            buttons["restart"] = GameManager.instance.RestartScene;
            buttons["home"] = () => GameManager.instance.LoadHome("title");
        }
        return buttons;
    }

    /// <summary>
    /// activeInHierarchy also looks at parents, so an object switched on under a hidden parent
    /// reads hidden.
    /// </summary>
    static string Shown(GameObject go)
    {
        return go.activeInHierarchy ? "shown" : "hidden";
    }

    /// <summary>
    /// Splits at the midpoints between the boundary heights. With the level's heights -1.5, 1 and
    /// 3.5 the cuts are -0.25 and 2.25, so y = -1 gives bottom, y = 1 gives middle and y = 3 gives
    /// top. A y exactly on a cut goes to the higher lane.
    /// </summary>
    static string Lane(float y, Boundary boundary)
    {
        return y < (boundary.yMin + boundary.yMid) / 2 ? "bottom" : y < (boundary.yMid + boundary.yMax) / 2 ? "middle" : "top";
    }

    /// <summary>
    /// Signed horizontal offset of the target from the car, to one decimal: 4.26 gives "+4.3", -2
    /// gives "-2.0" and 0 gives "+0.0".
    /// </summary>
    static string Distance(Transform target, Transform car)
    {
        float distance = target.position.x - car.position.x;
        return (distance >= 0 ? "+" : "") + distance.ToString("0.0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Only the horizontal viewport coordinate is checked, so height does not matter. With the
    /// engine's camera at x = 0, orthographic size 5 and a 16:9 aspect, the visible width is about
    /// 17.8, so x = 9 maps to about 1.006 and is left out.
    /// </summary>
    static bool InView(MonoBehaviour script)
    {
        float x = Camera.main.WorldToViewportPoint(script.transform.position).x;
        return x >= 0 && x <= 1;
    }

    static string Ahead(PlayerControll player)
    {
        Transform car = player.transform;
        // GetType must equal a listed type exactly, so subclasses of these types are not listed.
        // The survivors are ordered nearest first, by horizontal distance alone.
        string[] seen = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
            .Where(script => Array.IndexOf(Meetable, script.GetType()) >= 0 && InView(script))
            .OrderBy(script => Math.Abs(script.transform.position.x - car.position.x))
            .Select(script => script.name.Replace("(Clone)", "") + " " + Lane(script.transform.position.y, player.boundary) + " " + Distance(script.transform, car))
            .ToArray();
        return seen.Length > 0 ? string.Join(" | ", seen) : "nothing";
    }

    /// <summary>
    /// A wagon with an ImgWagonDestroyed in itself or its children is reported lost without
    /// counting cabins. Otherwise the code counts direct children whose renderer is enabled and
    /// shows this wagon's own broken sprite. For example, the first wagon at world x -6.5 seen from
    /// the car at -3 with two such cabins prints "-3.5 2 broken".
    /// </summary>
    static string Wagon(WagonControll wagon, Transform car)
    {
        string shown = Distance(wagon.transform, car) + (wagon.GetComponentInChildren<DementadorTrem>() != null ? " dementor" : "");
        if (wagon.GetComponentInChildren<ImgWagonDestroyed>() != null)
        {
            return shown + " lost";
        }
        int broken = 0;
        for (int i = 0; i < wagon.transform.childCount; i++)
        {
            SpriteRenderer cabin = wagon.transform.GetChild(i).GetComponent<SpriteRenderer>();
            if (cabin.enabled && cabin.sprite == wagon.spriteBroke)
            {
                broken++;
            }
        }
        return shown + " " + broken + " broken";
    }

    public static string Screen()
    {
        // The tutorial counter text is printed only while the tutorial panel itself is switched
        // on.
        TitleControll title = Find<TitleControll>();
        if (title != null)
        {
            TutorialControll tutorial = Find<TutorialControll>();
            string slide = tutorial.panelTutorial.activeSelf ? tutorial.txtContador.text : "hidden";
            return "[title] about " + Shown(title.PanelAbout) + " | tutorial " + slide + " | banner " + Shown(tutorial.bannerAds);
        }
        UIManager ui = Find<UIManager>();
        PlayerControll player = Find<PlayerControll>();
        string lane = Lane(player.transform.position.y, player.boundary);
        // If both attack markers are active, left is reported.
        string attack = ui.leftAtack.activeSelf ? "left" : ui.rightAtack.activeSelf ? "right" : "none";
        string screen = "[level] " + GameManager.instance.gameState + " | score " + ui.textScore.text + " | high score " + ui.textHighScore.text
            + " | dementors " + ui.dementorsDead.text + " | stage " + ui.stage.text
            + "\n  spells " + ui.textQtdSpell.text + " | bags " + ui.textQtdBackFire.text + " | repairs " + ui.textQtdGreenSpell.text + " | stones " + ui.textQtdPhilosStone.text
            + "\n  distance " + ui.distanceSlider.value.ToString("0.0", CultureInfo.InvariantCulture) + " (handle " + (ui.handleCar.IsActive() ? "shown" : "hidden")
            + ") | attack " + attack + " | car " + lane + " lane | controls " + Shown(ui.joystick);
        // The canvas is looked up by its name, so the level needs an active object named Canvas.
        // Only its direct children are scanned for popups, and each active popup adds its text
        // after a plus sign.
        Transform canvas = GameObject.Find("Canvas").transform;
        for (int i = 0; i < canvas.childCount; i++)
        {
            FloatingText popup = canvas.GetChild(i).GetComponent<FloatingText>();
            if (popup != null && popup.gameObject.activeSelf)
            {
                screen += " | +" + popup.animator.GetComponent<UnityEngine.UI.Text>().text;
            }
        }
        // The final line needs the scores panel and every parent above it to be active.
        if (ui.panelImage.activeInHierarchy)
        {
            screen += "\n  " + ui.reasonOfDeath.text + " | score " + ui.textScoreFinal.text + " | high score " + ui.textHighScoreFinal.text
                + " | dementors " + ui.textDementorsDeadFinal.text + " | stage " + ui.txtStageFinal.text;
        }
        WagonControll[] wagons = UnityEngine.Object.FindObjectsOfType<WagonControll>();
        // Wagons are listed in whatever order FindObjectsOfType returns them; no sort is applied
        // here.
        return screen + "\n  ahead: " + Ahead(player) + "\n  train: " + string.Join(" | ", wagons.Select(wagon => Wagon(wagon, player.transform)));
    }
}
