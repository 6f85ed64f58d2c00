// EXAMPLE HOST: PLAYS THE GAME'S PART FOR DALRIVIK'S FUEL MOD THROUGH THE SCRIPTHOOKDOTNET STAND-IN //
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GTA;

namespace ScriptHost
{
    public static class Program
    {
        private const string Usage = "commands: enter | leave | at X Y Z | money N | press KEY | release KEY | tick [N] | frame FILE.png";

        public static void Main(string[] args)
        {
            // LOAD THE SCRIPT WITH THE SETTINGS FILE NAMED //
            Script.SettingsFileName = args.Length > 0 ? args[0] : null;
            // THE SCRIPT'S CONSTRUCTOR READS THE SETTINGS FILE NAME, SO IT MUST BE SET FIRST; WITH
            // NO ARGUMENT THE NAME IS NULL, NO FILE IS READ AND EVERY SETTING KEEPS ITS DEFAULT.
            bellaRel.Fuel fuel = new bellaRel.Fuel();
            // PRINTS WHATEVER THE SCRIPT DISPLAYED WHILE STARTING, SUCH AS ITS "ENABLED AND
            // WORKING!" NOTICE.
            Console.WriteLine(TakeText());

            string line;
            // ONE COMMAND PER INPUT LINE UNTIL THE INPUT ENDS.
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Ped character = Game.LocalPlayer.Character;

                try
                {
                    // A BLANK LINE BECOMES THE EMPTY COMMAND AND FALLS TO THE DEFAULT, WHICH
                    // PRINTS THE USAGE.
                    switch (words.Length > 0 ? words[0] : "")
                    {
                        case "enter":
                            // EACH ENTER GIVES A NEW VEHICLE WITH ITS ENGINE RUNNING, AS THE
                            // TESTS' ENTER DOES.
                            character.CurrentVehicle = new Vehicle();
                            character.CurrentVehicle.EngineRunning = true;
                            break;
                        case "leave":
                            character.CurrentVehicle = null;
                            break;
                        case "at":
                            // A MISSING COORDINATE THROWS INDEXOUTOFRANGEEXCEPTION AND A BAD ONE
                            // FORMATEXCEPTION; BOTH ARE CAUGHT BELOW BEFORE THE POSITION CHANGES.
                            character.Position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                            break;
                        case "money":
                            Game.LocalPlayer.Money = int.Parse(words[1]);
                            break;
                        case "press":
                            // HELD KEYS ARE A SET, SO PRESSING A KEY TWICE HOLDS IT ONCE AND ONE
                            // RELEASE LETS IT GO.
                            Game.HeldKeys.Add(Key(words[1]));
                            break;
                        case "release":
                            Game.HeldKeys.Remove(Key(words[1]));
                            break;
                        case "tick":
                            // PLAIN "TICK" RUNS ONE TICK; "TICK 3" RUNS THREE AND PRINTS THREE
                            // LINES; ZERO OR A NEGATIVE COUNT RUNS NONE.
                            for (int count = words.Length > 1 ? int.Parse(words[1]) : 1; count > 0; count--)
                            {
                                fuel.DoTick();
                                PrintState(fuel);
                            }
                            break;
                        case "frame":
                            // A NEW SCREEN STARTS BLACK, SO EACH SAVED PNG HOLDS ONLY THIS ONE
                            // FRAME'S DRAWING.
                            GTA.Graphics screen = new GTA.Graphics();
                            fuel.DoFrame(screen);
                            screen.Screen.Save(words[1], ImageFormat.Png);
                            break;
                        default:
                            Console.WriteLine(Usage);
                            break;
                    }
                }
                catch (Exception error) when (error is FormatException || error is OverflowException || error is ArgumentException || error is IndexOutOfRangeException)
                {
                    Console.WriteLine(Usage);
                }
            }
        }

        private static float Number(string word)
        {
            // INVARIANT CULTURE, SO "1.5" READS AS ONE AND A HALF WHATEVER THE MACHINE'S LOCALE.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        private static Keys Key(string word)
        {
            // CASE IS IGNORED, SO "l" AND "L" BOTH GIVE THE L KEY.
            return (Keys)Enum.Parse(typeof(Keys), word, true);
        }

        // ONE LINE AFTER EACH TICK: TANK, CASH, ENGINE, CONTROL, STATIONS AND ANY TEXT SHOWN //
        private static void PrintState(bellaRel.Fuel fuel)
        {
            Player player = Game.LocalPlayer;
            Vehicle vehicle = player.Character.CurrentVehicle;
            // LIGHTS ARE NUMBERED FROM 1 IN LIST ORDER; IF ONLY THE THIRD LIGHT IS WHITE THE LINE
            // SHOWS "WHITE [3]".
            var white = Enumerable.Range(1, Game.Lights.Count).Where(number => Game.Lights[number - 1].Color == Color.White);

            Console.WriteLine("fuel {0} money {1} engine {2} control {3} blips {4} lights {5} white [{6}] {7}",
                fuel.fuelAmount.ToString(CultureInfo.InvariantCulture),
                player.Money,
                vehicle != null && vehicle.EngineRunning ? "on" : "off",
                player.CanControlCharacter ? "on" : "off",
                Game.Blips.Count,
                Game.Lights.Count,
                string.Join(" ", white),
                TakeText());
        }

        private static string TakeText()
        {
            // NEWLINES BECOME SPACES SO A TWO-LINE MESSAGE LIKE THE COST-TO-FILL NOTICE STAYS ON
            // THE ONE STATE LINE.
            string text = string.Join(" | ", Game.ShownText).Replace("\n", " ");
            // CLEARING MEANS EACH MESSAGE IS PRINTED AFTER ONLY THE TICK THAT SHOWED IT.
            Game.ShownText.Clear();
            return text;
        }
    }
}
