/*
 * CHECKS THE FUEL SCRIPT AGAINST THE WORLD KEPT IN GAME'S STATICS, ONE BEHAVIOUR PER TEST. THE
 * CONSTRUCTOR RESETS THAT WORLD, START WRITES THE GIVEN INI TEXT TO A NEW TEMP FILE AND BUILDS THE
 * SCRIPT FROM IT, AND EACH TEST THEN SETS THE VEHICLE, POSITION, CASH OR HELD KEYS BY HAND BEFORE
 * RAISING TICKS OR FRAMES. RESULTS ARE READ BACK FROM THE SCRIPT'S PUBLIC FIELDS, THE PLAYER AND
 * PED FLAGS, THE BLIP AND LIGHT LISTS, THE RECORDED TEXT AND THE PIXELS OF A DRAWN FRAME.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using bellaRel;
using GTA;
using Xunit;

// THE STAND-IN KEEPS ITS WORLD IN STATICS: NO TWO TESTS AT ONCE //
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FuelMod.Tests
{
    public class FuelTests
    {
        // HOVE'S SECOND NOZZLE AND BOABO'S ONLY ONE //
        private static readonly Vector3 HoveNozzle2 = new Vector3(1124.43176f, -366.663818f, 20f);
        private static readonly Vector3 BOABONozzle = new Vector3(774.1229f, 195.4712f, 11f);

        /// <summary>
        /// XUNIT BUILDS A NEW INSTANCE PER TEST, SO THIS IS THE PED OF THAT TEST'S FRESH WORLD.
        /// </summary>
        private Ped character;

        public FuelTests()
        {
            // WITHOUT THE RESET, BLIPS, LIGHTS, KEYS AND TEXT FROM AN EARLIER TEST WOULD STAY AND
            // COUNTS LIKE THE EIGHT BLIPS BELOW WOULD FAIL.
            Game.NewWorld();
            character = Game.LocalPlayer.Character;
        }

        // LOAD THE SCRIPT AS THE HOST DOES, WITH THESE SETTINGS //
        private static Fuel Start(string settings)
        {
            // THE FILE MUST EXIST BEFORE THE SCRIPT IS BUILT, SINCE ITS CONSTRUCTOR READS THE
            // NAME; EACH START GETS ITS OWN TEMP FILE.
            Script.SettingsFileName = Path.GetTempFileName();
            File.WriteAllText(Script.SettingsFileName, settings);
            return new Fuel();
        }

        private Vehicle Enter()
        {
            character.CurrentVehicle = new Vehicle();
            character.CurrentVehicle.EngineRunning = true;
            return character.CurrentVehicle;
        }

        #region Start

        [Fact]
        public void StartReadsTheSettingsFileAndShowsItIsWorking()
        {
            Fuel fuel = Start("[Values]\nFuelSpeed=2.5\nRemoveSpeed=0.5\nFuelDisplay=2\nColor=3\n\n[Keys]\nRefuelKey=K\n");

            Assert.Equal(2.5f, fuel.refuelSpeed);
            Assert.Equal(0.5f, fuel.fuelRemove);
            Assert.Equal(2, fuel.fuelDisplay);
            Assert.Equal(3, fuel.fuelColor);
            Assert.Equal(Keys.K, fuel.refuelKey);
            // NO INTERVAL IS IN THE FILE, SO THE 100 COMES FROM THE SCRIPT ITSELF.
            Assert.Equal(100, fuel.Interval);
            Assert.Contains("Enabled and working!", Game.ShownText.Single());

            // A FILE WITH NO KNOWN NAMES GIVES THE DEFAULTS: SPEED 1, BURN 0.005, DISPLAY 1, COLOR
            // 1 AND KEY L.
            fuel = Start("[Values]\nOther=7\n");

            Assert.Equal(1.0f, fuel.refuelSpeed);
            Assert.Equal(0.005f, fuel.fuelRemove);
            Assert.Equal(1, fuel.fuelDisplay);
            Assert.Equal(1, fuel.fuelColor);
            Assert.Equal(Keys.L, fuel.refuelKey);
        }

        #endregion

        #region Tank

        [Fact]
        public void TankFillsInAVehicleAndEmptiesOnFoot()
        {
            // A BURN OF ZERO KEEPS THE FIRST TICK'S STARTING AMOUNT UNCHANGED FOR THE RANGE CHECK.
            Fuel fuel = Start("[Values]\nRemoveSpeed=0\n");
            Enter();
            fuel.DoTick();

            // ENTERING GIVES THE TANK A STARTING AMOUNT THAT THIS TEST ACCEPTS ANYWHERE FROM 25 TO
            // 94.
            Assert.InRange(fuel.fuelAmount, 25, 94);

            character.CurrentVehicle = null;
            fuel.DoTick();

            Assert.Equal(0, fuel.fuelAmount);
        }

        [Fact]
        public void EachTickBurnsRemoveSpeedAndAnEmptyTankStopsTheEngine()
        {
            Fuel fuel = Start("[Values]\nRemoveSpeed=0.5\n");
            Vehicle vehicle = Enter();
            // WITH A BURN OF 0.5, ONE UNIT LASTS TWO TICKS: 1 TO 0.5, THEN 0, WHICH STOPS THE
            // ENGINE.
            fuel.fuelAmount = 1;

            fuel.DoTick();

            Assert.Equal(0.5f, fuel.fuelAmount);
            Assert.True(vehicle.EngineRunning);

            fuel.DoTick();

            Assert.Equal(0, fuel.fuelAmount);
            Assert.False(vehicle.EngineRunning);

            // A DRY TANK STAYS DRY UNTIL THE PLAYER GETS OUT AND IN AGAIN //
            fuel.DoTick();

            Assert.Equal(0, fuel.fuelAmount);

            character.CurrentVehicle = null;
            fuel.DoTick();
            Enter();
            fuel.DoTick();

            // THE FRESH STARTING RANGE OF 25 TO 94, LESS ONE 0.5 BURN FROM THE SAME TICK.
            Assert.InRange(fuel.fuelAmount, 24.5f, 93.5f);
        }

        #endregion

        #region Stations

        [Fact]
        public void StationsAreMadeOnceAndANozzleLightsWhiteWhenThePlayerIsBy()
        {
            // EMPTY SETTINGS; THE SECOND TICK SHOWS THE STATIONS ARE NOT MADE AGAIN, OR THE COUNTS
            // WOULD DOUBLE.
            Fuel fuel = Start("");
            fuel.DoTick();
            fuel.DoTick();

            Assert.Equal(8, Game.Blips.Count);
            Assert.All(Game.Blips, blip =>
            {
                Assert.Equal("Gas Station", blip.Name);
                Assert.Equal(BlipColor.Green, blip.Color);
                Assert.Equal(BlipIcon.Building_Garage, blip.Icon);
                Assert.Equal(BlipDisplay.MainMapOnly, blip.Display);
                Assert.True(blip.ShowOnlyWhenNear);
            });
            Assert.Equal(28, Game.Lights.Count);
            Assert.All(Game.Lights, light => Assert.Equal(Color.Green, light.Color));

            // HOVE'S NOZZLES REACH 4, BOABO'S 8.5 //
            character.Position = new Vector3(HoveNozzle2.X + 3.9f, HoveNozzle2.Y, HoveNozzle2.Z);
            // 3.9 AWAY ON X IS INSIDE HOVE'S REACH OF 4, SO ONLY THAT NOZZLE TURNS WHITE.
            fuel.DoTick();

            Assert.Equal(new[] { HoveNozzle2 }, Game.Lights.Where(light => light.Color == Color.White).Select(light => light.Position));

            character.Position = new Vector3(HoveNozzle2.X + 4.1f, HoveNozzle2.Y, HoveNozzle2.Z);
            // AT 4.1 THE NOZZLE TURNS GREEN AGAIN, SO WHITE IS RECHECKED ON EVERY TICK.
            fuel.DoTick();

            Assert.All(Game.Lights, light => Assert.Equal(Color.Green, light.Color));

            character.Position = new Vector3(BOABONozzle.X, BOABONozzle.Y + 8.4f, BOABONozzle.Z);
            // 8.4 AWAY IS INSIDE BOABO'S REACH OF 8.5.
            fuel.DoTick();

            Assert.Equal(new[] { BOABONozzle }, Game.Lights.Where(light => light.Color == Color.White).Select(light => light.Position));
        }

        #endregion

        #region Refuel

        // IN A VEHICLE BY HOVE'S SECOND NOZZLE, 50 IN THE TANK, THIS CASH AND THE REFUEL KEY HELD //
        private Fuel ReadyToRefuel(string settings, int money)
        {
            Fuel fuel = Start(settings);
            Enter();
            character.Position = HoveNozzle2;
            Game.LocalPlayer.Money = money;
            fuel.fuelAmount = 50;
            // L IS THE DEFAULT REFUEL KEY; THE TEXT IS CLEARED SO ONLY MESSAGES FROM THE TEST'S
            // OWN TICKS REMAIN.
            Game.HeldKeys.Add(Keys.L);
            Game.ShownText.Clear();
            return fuel;
        }

        [Fact]
        public void RefuelTakesThePriceOnceAndFillsTheTankToExactly100()
        {
            // AT 15 PER TICK THE TANK GOES 50, 65, 80, 95, THEN STOPS AT 100 RATHER THAN 110, AND
            // THE 150 IS TAKEN ONLY ON THE FIRST TICK.
            Fuel fuel = ReadyToRefuel("[Values]\nFuelSpeed=15\nRemoveSpeed=0\n", 1000);
            Vehicle vehicle = character.CurrentVehicle;

            fuel.DoTick();

            Assert.Equal(850, Game.LocalPlayer.Money);
            Assert.Equal(65, fuel.fuelAmount);
            // WHILE REFUELLING THE ENGINE IS OFF AND THE PLAYER CAN NEITHER MOVE NOR BE DRAGGED
            // OUT; BOTH COME BACK WHEN FULL.
            Assert.False(vehicle.EngineRunning);
            Assert.False(Game.LocalPlayer.CanControlCharacter);
            Assert.False(character.CanBeDraggedOutOfVehicle);

            fuel.DoTick();
            fuel.DoTick();

            Assert.Equal(95, fuel.fuelAmount);
            Assert.False(Game.LocalPlayer.CanControlCharacter);

            fuel.DoTick();

            Assert.Equal(100, fuel.fuelAmount);
            Assert.Equal(850, Game.LocalPlayer.Money);
            Assert.True(Game.LocalPlayer.CanControlCharacter);
            Assert.True(character.CanBeDraggedOutOfVehicle);
        }

        [Fact]
        public void RefuelWithTooLittleCashOrOnFootTakesNothing()
        {
            // 149 IS ONE SHORT OF THE 150 COST TO FILL FROM 50, SO ONLY THE NOTICE APPEARS AND
            // NOTHING ELSE CHANGES.
            Fuel fuel = ReadyToRefuel("[Values]\nRemoveSpeed=0\n", 149);
            Vehicle vehicle = character.CurrentVehicle;

            fuel.DoTick();

            Assert.Contains("Not enough money to buy fuel!\nCost to fill: 150", Game.ShownText.Single());
            Assert.Equal(149, Game.LocalPlayer.Money);
            Assert.Equal(50, fuel.fuelAmount);
            Assert.True(vehicle.EngineRunning);

            // ON FOOT, WITH THE KEY STILL HELD AND ENOUGH CASH, NOTHING IS TAKEN OR SHOWN.
            character.CurrentVehicle = null;
            Game.LocalPlayer.Money = 1000;
            Game.ShownText.Clear();
            fuel.DoTick();

            Assert.Equal(1000, Game.LocalPlayer.Money);
            Assert.Empty(Game.ShownText);
            Assert.True(Game.LocalPlayer.CanControlCharacter);
        }

        #endregion

        #region Gauge

        [Fact]
        public void GaugeDrawsTheBarOrTheNeedleInsideTheWhiteFrameOnlyInAVehicle()
        {
            // COLOR 3 GIVES A RED FILL.
            Fuel fuel = Start("[Values]\nColor=3\n");
            Enter();
            fuel.fuelAmount = 50;

            // THE GAUGE'S BOTTOM IS 207 BELOW THE RADAR'S TOP, 100 PIXELS FOR 50 FUEL //
            Bitmap screen = Frame(fuel);
            RectangleF radar = new GTA.Graphics().GetRadarRectangle(FontScaling.Pixel);
            // THE RADAR STARTS AT 64, 480, SO THE GAUGE'S COLUMN IS X 44 AND ITS BOTTOM Y 687; THE
            // FRAME IS CHECKED AT X 35.
            int x = (int)radar.X - 20, bottom = (int)radar.Y + 207;

            Assert.Equal(Color.White.ToArgb(), screen.GetPixel((int)radar.X - 29, bottom - 50).ToArgb());
            // DISPLAY 1 FILLS A BAR FROM 686 UP THROUGH 588, AND 585 ABOVE IT STAYS BLACK.
            Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(x, bottom - 1).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(x, bottom - 99).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(x, bottom - 102).ToArgb());

            // DISPLAY 2 DRAWS ONLY A MARK NEAR THE LEVEL, SO THE BOTTOM OF THE COLUMN STAYS BLACK.
            fuel.fuelDisplay = 2;
            screen = Frame(fuel);

            Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(x, bottom - 98).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(x, bottom - 1).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(x, bottom - 102).ToArgb());

            // WHILE GETTING INTO A VEHICLE NO GAUGE IS DRAWN, NOT EVEN THE WHITE FRAME.
            character.isGettingIntoAVehicle = true;
            Assert.Equal(Color.Black.ToArgb(), Frame(fuel).GetPixel((int)radar.X - 29, bottom - 50).ToArgb());

            character.isGettingIntoAVehicle = false;
            character.CurrentVehicle = null;
            Assert.Equal(Color.Black.ToArgb(), Frame(fuel).GetPixel((int)radar.X - 29, bottom - 50).ToArgb());
        }

        private static Bitmap Frame(Fuel fuel)
        {
            // A NEW BLACK SCREEN EACH TIME, SO NO PIXEL CARRIES OVER FROM AN EARLIER FRAME.
            GTA.Graphics screen = new GTA.Graphics();
            fuel.DoFrame(screen);
            return screen.Screen;
        }

        #endregion
    }
}
