/*
 * Simulates a fuel tank for whatever vehicle the player is in: the level drains on a timer, can be
 * refilled for cash at fixed pump spots, and is drawn as a gauge beside the radar. The constructor
 * reads the settings and hooks two handlers: FuelUpdate on the timed tick and FuelDraw on every
 * frame. Each tick, FuelUpdate fills an empty tank with a random amount, drains it, then runs the
 * eight station methods. Each station method creates its map blip and pump lights on first use,
 * then calls Refuel while the player stands within reach of a light. All of these share one
 * fuelAmount and the isRefueling and isOutOfFuel flags, so fuel belongs to the player rather than
 * to a vehicle and drops to zero on leaving the car.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GTA;
using GTA.Native;

namespace bellaRel
{
    /// <summary>
    /// Runs as a ScriptHook.NET script: the base class raises Tick at the set Interval and
    /// PerFrameDrawing once per rendered frame, and the handlers attached in the constructor do all
    /// the work.
    /// </summary>
    public class Fuel : Script
    {
        /// <summary>
        /// Fuel units added by each Refuel call while refueling, on a tank scale of 0 to 100; it is
        /// read from FuelSpeed and defaults to 1.0.
        /// </summary>
        public float refuelSpeed;
        /// <summary>
        /// Fuel units drained on each tick while the player is in a vehicle and not refueling; it
        /// is read from RemoveSpeed and defaults to .005.
        /// </summary>
        public float fuelRemove;
        /// <summary>
        /// Gauge style used by FuelDraw: 1 draws a filled bar, 2 draws a thin needle at the fuel
        /// level, and any other value draws only the white frame.
        /// </summary>
        public int fuelDisplay;
        /// <summary>
        /// Colour code from 1 to 5 that FuelDraw turns into gaugeColor on every frame.
        /// </summary>
        public int fuelColor;
        /// <summary>
        /// Key polled on each tick near a pump; holding it starts a single paid refill, because
        /// isRefueling blocks a second charge until the tank is full.
        /// </summary>
        public Keys refuelKey;

        /// <summary>
        /// Current fuel level shared by every method, kept between 0 and 100 by the clamps in
        /// CheckFuel and Refuel. GenerateFuel sets it to zero whenever the player is on foot.
        /// </summary>
        public float fuelAmount;
        /// <summary>
        /// Refreshed at the start of every tick from the player's current vehicle; Refuel and
        /// CheckFuel act on it only after confirming the player is in a vehicle.
        /// </summary>
        public Vehicle veh_CurVehicle;

        public bool canRefuel;

        /// <summary>
        /// True from the moment a refill is paid for until fuelAmount reaches 100. While it is set,
        /// CheckFuel stops draining and Refuel keeps adding fuel with the controls locked.
        /// </summary>
        private bool isRefueling;
        /// <summary>
        /// Set when the tank runs dry in CheckFuel, so GenerateFuel does not hand out a fresh
        /// random tank; it is cleared only when the player leaves the vehicle.
        /// </summary>
        private bool isOutOfFuel;

        #region Station Variables

        // HOVE GAS STATION LOCATION //

        // DECLARE MAP BLIP //
        Blip Hove_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light Hove_gasLight1;
        Light Hove_gasLight2;
        Light Hove_gasLight3;
        Light Hove_gasLight4;

        // CERVEZA GAS STATION LOCATION //

        // DECLARE MAP BLIP //
        Blip Cerveza_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light Cerveza_gasLight1;
        Light Cerveza_gasLight2;
        Light Cerveza_gasLight3;
        Light Cerveza_gasLight4;

        // BOABO GAS STATION LOCATION //

        // DECLARE MAP BLIP //
        Blip BOABO_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light BOABO_gasLight1;

        // LITTLE BAY GAS STATION LOCATION (ESTIMATED) //

        // DECLARE MAP BLIP //
        Blip LB_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light LB_gasLight1;
        Light LB_gasLight2;
        Light LB_gasLight3;
        Light LB_gasLight4;
        Light LB_gasLight5;
        Light LB_gasLight6;

        // MEAT QUARTER STATION LOCATION //

        // DECLARE MAP BLIP //
        Blip Meat_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light Meat_gasLight1;
        Light Meat_gasLight2;
        Light Meat_gasLight3;
        Light Meat_gasLight4;

        // WESTDYKE PETRO CORP LOCATION //

        // DECLARE MAP BLIP //
        Blip West_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light West_gasLight1;

        // LANCASTER GAS STATION //

        // DECLARE MAP BLIP //
        Blip Cast_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light Cast_gasLight1;
        Light Cast_gasLight2;
        Light Cast_gasLight3;
        Light Cast_gasLight4;

        // TUDOR GAS STATION //

        // DECLARE MAP BLIP //
        Blip Tudor_mapBlip1;

        // DECLARE GAS LIGHTS //
        Light Tudor_gasLight1;
        Light Tudor_gasLight2;
        Light Tudor_gasLight3;
        Light Tudor_gasLight4;

        #endregion

        /// <summary>
        /// Colour for the gauge fill, chosen in FuelDraw as 1 Brown, 2 Green, 3 Red, 4 Blue or 5
        /// Black. Any other fuelColor leaves it at its default Color value.
        /// </summary>
        private Color gaugeColor;

        /// <summary>
        /// Reads the settings first so the tick handler never runs with unset rates, then sets the
        /// timer and attaches the handlers.
        /// </summary>
        public Fuel()
        {
            #region Settings

            // Each Settings call falls back to the default shown when the key is missing;
            // FuelSpeed and RemoveSpeed are both per-call amounts on the 0 to 100 tank scale.
            refuelSpeed = Settings.GetValueFloat("FuelSpeed", "Values", 1.0f);
            fuelRemove = Settings.GetValueFloat("RemoveSpeed", "Values", .005f);
            fuelDisplay = Settings.GetValueInteger("FuelDisplay", "Values", 1);
            fuelColor = Settings.GetValueInteger("Color", "Values", 1);
            refuelKey = Settings.GetValueKey("RefuelKey", "Keys", Keys.L);

            #endregion

            // Ticks every 100 ms, about ten per second, and every per-tick rate depends on this.
            // For example, the default RemoveSpeed of .005 drains 0.05 units a second, one unit
            // every 20 seconds.
            Interval = 100;

            // Game logic runs on the timed Tick while the gauge is redrawn every frame, so the
            // gauge shows a value that changes only ten times a second.
            Tick += FuelUpdate;
            PerFrameDrawing += FuelDraw;

            Game.DisplayText("- DalriVik's Fuel Mod -\n\nEnabled and working!", 4000);
        }

        #region Methods

        /// <summary>
        /// Random.Next excludes its upper bound, so Rand(25, 95) yields 25 through 94. Each call
        /// builds a new Random seeded from the system clock.
        /// </summary>
        public int Rand(int Min, int Max)
        {
            return new Random().Next(Min, Max);
        }

        /// <summary>
        /// Returns a light that is already enabled. The station methods keep the result in a field
        /// and recolour it on every tick rather than creating it again.
        /// </summary>
        public Light CreateLight(Vector3 lightPosition, Color lightColor, float lightIntensity, float lightRange)
        {
            Light result = new Light();
            result.Position = lightPosition;
            result.Color = lightColor;
            result.Intensity = lightIntensity;
            result.Range = lightRange;
            result.Enabled = true;
            return result;
        }

        /// <summary>
        /// Adds the blip at the given world position; with ShowOnlyWhenNear set, the game shows it
        /// only when the player is close to it.
        /// </summary>
        public Blip CreateBlip(Vector3 blipPosition, BlipColor blipColor, BlipIcon blipIcon, BlipDisplay blipDisplay, string blipName)
        {
            Blip result = Blip.AddBlip(blipPosition);
            result.Color = blipColor;
            result.Icon = blipIcon;
            result.Display = blipDisplay;
            result.Name = blipName;
            result.ShowOnlyWhenNear = true;
            return result;
        }

        #endregion

        /// <summary>
        /// The order is fixed: the vehicle reference is refreshed first, then the tank is filled,
        /// then it is drained, and only then do the pump checks call Refuel with the current
        /// vehicle.
        /// </summary>
        public void FuelUpdate(object sender, EventArgs f)
        {
            veh_CurVehicle = Player.Character.CurrentVehicle;

            #region Gas Station Routines

            // GenerateFuel must run before CheckFuel. On a fresh entry fuelAmount is 0, and
            // draining first would push it below zero, set isOutOfFuel and block the random fill
            // for that whole drive.
            GenerateFuel();
            CheckFuel();
            // Each station method calls Refuel once for every light in reach. Standing within
            // reach of two lights at once therefore adds refuelSpeed twice per tick.
            GSHove();
            GSCerveza();
            GSBOABO();
            GSLittleBay();
            GSMeatQuarter();
            GSWestdyke();
            GSLancaster();
            GSTudor();

            #endregion
        }

        /// <summary>
        /// Gives a newly entered vehicle a random tank and zeroes the tank on foot, so the level
        /// never carries over from one vehicle to the next.
        /// </summary>
        public void GenerateFuel()
        {
            // Generate fuel if 0 and the player is in the vehicle, unless the tank ran dry //
            if (Player.Character.isInVehicle() && fuelAmount <= 0 && !isOutOfFuel)
            {
                // Runs only while fuelAmount is 0 or below and the tank did not run dry, which in
                // practice means the first tick after entering a vehicle. The result is a whole
                // number from 25 to 94.
                fuelAmount = Rand(25, 95);
            }

            // Remove fuel if player is not in the vehicle //
            if (!Player.Character.isInVehicle())
            {
                // Clearing isOutOfFuel here is the only way out of the dry state, apart from
                // refuelling at a pump. The next vehicle entered, or the same one entered again,
                // gets a new random tank.
                fuelAmount = 0;
                isOutOfFuel = false;
            }
        }

        /// <summary>
        /// Called on each tick from every pump light the player is near, and does nothing on foot.
        /// Holding refuelKey pays once and sets isRefueling; later calls then add refuelSpeed until
        /// the tank reaches 100. The final block runs on every call once the tank is full, even
        /// with no refill in progress, so it also hands back control and clears isRefueling.
        /// </summary>
        public void Refuel()
        {
            #region Gas Check and Subtract

            // Price of a full tank, computed fresh at each key press from how much is missing.
            float amountCost;

            // If the player is not in a vehicle, exit the function //
            if (!(Player.Character.isInVehicle()))
                return;

            // If the player presses the refuel key and is not refueling yet, pay and start refueling //
            if (Player.Character.isInVehicle(veh_CurVehicle) && Game.isKeyPressed(refuelKey) && !isRefueling)
            {
                // Amount of cash subtracted from player //
                amountCost = (100 - fuelAmount) * 3;
                // The price is three per missing unit. At fuelAmount 40.5 it is 59.5 × 3 = 178.5:
                // the check compares money against 178.5, and the cast on the next line charges
                // 178. A full tank costs 0, so the refill starts and ends on the same call.
                if (Player.Money >= amountCost)
                {
                    // Payment happens only here, on the press that starts the refill. While
                    // isRefueling is set, the key check above fails, so holding the key across
                    // later ticks does not charge again.
                    Player.Money -= (int)amountCost;
                    isRefueling = true;
                }
                else if (Player.Money < amountCost)
                {
                    // Display a message //
                    Game.DisplayText("- DalriVik's Ultimate FuelMod v1 -\n\n" + "Not enough money to buy fuel!\n" + "Cost to fill: " + amountCost, 4000);
                }
            }

            // Fuel rises only while the player is still near a light, because only the station
            // methods call Refuel. At the default 1.0 with one light in reach, going from 40 to
            // 100 takes 60 ticks, about six seconds. The engine stop, control lock and drag-out
            // lock are applied again on each call.
            if (isRefueling && fuelAmount < 100)
            {
                // Shut off engine //
                veh_CurVehicle.EngineRunning = false;

                // Disable vehicle controls //
                Player.CanControlCharacter = false;

                // Disable ability to be dragged out of the vehicle //
                Player.Character.CanBeDraggedOutOfVehicle = false;

                // Increment fuel amount //
                fuelAmount += refuelSpeed;
            }

            // If fuel is above 100, set to 100, re-allow player to control vehicle and reset the state //
            if (fuelAmount >= 100)
            {
                // Leave fuel tank at 100 //
                fuelAmount = 100;

                // Allow control of player //
                Player.CanControlCharacter = true;

                // Allow ability to be dragged out of the vehicle //
                Player.Character.CanBeDraggedOutOfVehicle = true;

                // Reset the state //
                isRefueling = false;
            }
            
            #endregion
        }

        #region Gas Stations

        /// <summary>
        /// Pattern shared by all eight station methods: create the blip and each pump light the
        /// first time they are found null, then on every tick turn each light white and call Refuel
        /// while the player is within LightReach of it, and back to green otherwise.
        /// </summary>
        public void GSHove()
        {

            // Radius in world units around each light's position inside which refuelling is
            // offered; it is measured from the player character, not from the vehicle.
            var LightReach = 4.0F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (Hove_mapBlip1 == null)
             {
               // The null check makes creation happen once. Later ticks reuse the same blip
               // instead of adding a new one every 100 ms.
               Hove_mapBlip1 = 
                    CreateBlip( // NAME OF THE FUNCTION
                    new Vector3(1134.213f, -366.0451f, 20f), // POSITION OF THE BLIP
                    BlipColor.Green, // COLOR OF THE BLIP
                    BlipIcon.Building_Garage, // ICON USED FOR THE BLIP
                    BlipDisplay.MainMapOnly, // WHERE THE BLIP IS DISPLAYED
                    "Gas Station" // NAME DISPLAYED (OPTIONAL)
                    );
              }

            // CREATE 4 LIGHTS FOR EACH FUEL NOZZLE //
            if (Hove_gasLight1 == null)
            {
                // The first light sits at the same coordinates as the station blip; the other
                // three mark the remaining pump positions.
                Hove_gasLight1 =
                    CreateLight( // NAME OF THE FUNCTION
                    new Vector3(1134.213f, -366.0451f, 20f), // POSITION OF THE LIGHT
                    System.Drawing.Color.Green, // COLOR OF THE LIGHT
                    10f, // INTENSITY OF THE LIGHT
                    15f // RANGE OF THE LIGHT
                    );
            }
            // Each light has its own null check, so each one is created on the first tick and
            // reused after that.
            if (Hove_gasLight2 == null)
            {
                Hove_gasLight2 =
                    CreateLight(
                    new Vector3(1124.43176f, -366.663818f, 20f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Hove_gasLight3 == null)
            {
                Hove_gasLight3 =
                    CreateLight(
                    new Vector3(1133.88123f, -352.152832f, 20f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Hove_gasLight4 == null)
            {
                Hove_gasLight4 =
                    CreateLight(
                    new Vector3(1124.79517f, -353.5594f, 20f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(Hove_gasLight1.Position) <= LightReach)
            {
                // CHANGE TO WHITE //
                Hove_gasLight1.Color = Color.White;

                // REFUEL //
                Refuel();
            }
            else
            {
                // DEFAULT COLOR //
                Hove_gasLight1.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 2 //
            if (Player.Character.Position.DistanceTo(Hove_gasLight2.Position) <= LightReach)
            {
                // CHANGE TO WHITE //
                Hove_gasLight2.Color = Color.White;

                // REFUEL //
                Refuel();
            }
            else
            {
                // DEFAULT COLOR //
                Hove_gasLight2.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 3 //
            if (Player.Character.Position.DistanceTo(Hove_gasLight3.Position) <= LightReach)
            {
                // CHANGE TO WHITE //
                Hove_gasLight3.Color = Color.White;

                // REFUEL //
                Refuel();
            }
            else
            {
                // DEFAULT COLOR //
                Hove_gasLight3.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 4 //
            if (Player.Character.Position.DistanceTo(Hove_gasLight4.Position) <= LightReach)
            {
                // CHANGE TO WHITE //
                Hove_gasLight4.Color = Color.White;

                // REFUEL //
                Refuel();
            }
            else
            {
                // DEFAULT COLOR //
                Hove_gasLight4.Color = Color.Green;
            }

            #endregion
        }

        /// <summary>
        /// Same sequence as GSHove, for four pumps around the blip position.
        /// </summary>
        public void GSCerveza()
        {
            // The same four-unit reach as the other four-pump stations.
            var LightReach = 4.0F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (Cerveza_mapBlip1 == null)
            {
                // Created on the first tick only, at the same point as the first light below.
                Cerveza_mapBlip1 =
                    CreateBlip(
                    new Vector3(1118.943f, 324.83f, 30f),
                    BlipColor.Green,
                    BlipIcon.Building_Garage,
                    BlipDisplay.MainMapOnly,
                    "Gas Station");
            }

            // CREATE 4 LIGHTS FOR EACH FUEL NOZZLE //
            if (Cerveza_gasLight1 == null)
            {
                // All lights here share intensity 10 and range 15, so only position tells them
                // apart.
                Cerveza_gasLight1 =
                    CreateLight(
                    new Vector3(1118.943f, 324.83f, 30f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Cerveza_gasLight2 == null)
            {
                Cerveza_gasLight2 =
                    CreateLight(
                    new Vector3(1126.923f, 323.313f, 30f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Cerveza_gasLight3 == null)
            {
                Cerveza_gasLight3 =
                    CreateLight(
                    new Vector3(1129.057f, 334.2498f, 30f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Cerveza_gasLight4 == null)
            {
                Cerveza_gasLight4 =
                    CreateLight(
                    new Vector3(1121.03f, 335.7757f, 30f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(Cerveza_gasLight1.Position) <= LightReach)
            {
                // Setting white on every tick in reach, and green otherwise, keeps each light's
                // colour in line with the player's current distance to it; Refuel follows at once,
                // so standing at the light is what drives refuelling.
                Cerveza_gasLight1.Color = Color.White;
                Refuel();
            }
            else
            {
                Cerveza_gasLight1.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 2 //
            if (Player.Character.Position.DistanceTo(Cerveza_gasLight2.Position) <= LightReach)
            {
                Cerveza_gasLight2.Color = Color.White;
                Refuel();
            }
            else
            {
                Cerveza_gasLight2.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 3 //
            if (Player.Character.Position.DistanceTo(Cerveza_gasLight3.Position) <= LightReach)
            {
                Cerveza_gasLight3.Color = Color.White;
                Refuel();
            }
            else
            {
                Cerveza_gasLight3.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 4 //
            if (Player.Character.Position.DistanceTo(Cerveza_gasLight4.Position) <= LightReach)
            {
                Cerveza_gasLight4.Color = Color.White;
                Refuel();
            }
            else
            {
                Cerveza_gasLight4.Color = Color.Green;
            }

            #endregion
        }

        /// <summary>
        /// A single-pump station: one light that shares the blip position.
        /// </summary>
        public void GSBOABO()
        {
            // A reach of 8.5 instead of 4.0, so this lone light covers a wider circle.
            var LightReach = 8.5F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (BOABO_mapBlip1 == null)
            {
                BOABO_mapBlip1 =
                    CreateBlip(
                    new Vector3(774.1229f, 195.4712f, 11f),
                    BlipColor.Green,
                    BlipIcon.Building_Garage,
                    BlipDisplay.MainMapOnly,
                    "Gas Station");
            }

            // CREATE A LIGHT FOR THE FUEL NOZZLE //
            if (BOABO_gasLight1 == null)
            {
                // Placed at the blip coordinates, as the first light of every station is.
                BOABO_gasLight1 =
                    CreateLight(
                    new Vector3(774.1229f, 195.4712f, 11f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(BOABO_gasLight1.Position) <= LightReach)
            {
                // Refuel is called each tick while the player is inside the 8.5-unit circle.
                BOABO_gasLight1.Color = Color.White;
                Refuel();
            }
            else
            {
                BOABO_gasLight1.Color = Color.Green;
            }

            #endregion
        }

        /// <summary>
        /// Same pattern with six lights in two columns, so refuelling can be offered at any of the
        /// six positions.
        /// </summary>
        public void GSLittleBay()
        {
            // A four-unit reach applies to each of the six lights.
            var LightReach = 4.0F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (LB_mapBlip1 == null)
            {
                // Created once, at the position of the first light.
                LB_mapBlip1 =
                    CreateBlip(
                    new Vector3(1448.284f, 1719.846f, 17.9f),
                    BlipColor.Green,
                    BlipIcon.Building_Garage,
                    BlipDisplay.MainMapOnly,
                    "Gas Station");
            }

            // CREATE 6 LIGHTS FOR EACH FUEL NOZZLE //
            if (LB_gasLight1 == null)
            {
                // The lights have x near 1448 or 1460 and y at about 1720, 1712 and 1703, forming
                // a two by three grid.
                LB_gasLight1 =
                    CreateLight(
                    new Vector3(1448.284f, 1719.846f, 17.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (LB_gasLight2 == null)
            {
                LB_gasLight2 =
                    CreateLight(
                    new Vector3(1460.032f, 1719.852f, 17.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (LB_gasLight3 == null)
            {
                LB_gasLight3 =
                    CreateLight(
                    new Vector3(1459.81f, 1711.858f, 17.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (LB_gasLight4 == null)
            {
                LB_gasLight4 =
                    CreateLight(
                    new Vector3(1448.473f, 1711.663f, 17.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (LB_gasLight5 == null)
            {
                LB_gasLight5 =
                    CreateLight(
                    new Vector3(1448.397f, 1703.316f, 17.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (LB_gasLight6 == null)
            {
                LB_gasLight6 =
                    CreateLight(
                    new Vector3(1459.944f, 1703.294f, 17.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(LB_gasLight1.Position) <= LightReach)
            {
                // Each of the six checks calls Refuel on its own, so several in reach would each
                // add fuel on the same tick.
                LB_gasLight1.Color = Color.White;
                Refuel();
            }
            else
            {
                LB_gasLight1.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 2 //
            if (Player.Character.Position.DistanceTo(LB_gasLight2.Position) <= LightReach)
            {
                LB_gasLight2.Color = Color.White;
                Refuel();
            }
            else
            {
                LB_gasLight2.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 3 //
            if (Player.Character.Position.DistanceTo(LB_gasLight3.Position) <= LightReach)
            {
                LB_gasLight3.Color = Color.White;
                Refuel();
            }
            else
            {
                LB_gasLight3.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 4 //
            if (Player.Character.Position.DistanceTo(LB_gasLight4.Position) <= LightReach)
            {
                LB_gasLight4.Color = Color.White;
                Refuel();
            }
            else
            {
                LB_gasLight4.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 5 //
            if (Player.Character.Position.DistanceTo(LB_gasLight5.Position) <= LightReach)
            {
                LB_gasLight5.Color = Color.White;
                Refuel();
            }
            else
            {
                LB_gasLight5.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 6 //
            if (Player.Character.Position.DistanceTo(LB_gasLight6.Position) <= LightReach)
            {
                LB_gasLight6.Color = Color.White;
                Refuel();
            }
            else
            {
                LB_gasLight6.Color = Color.Green;
            }

            #endregion
        }

        /// <summary>
        /// Same four-pump pattern, with the pumps at the corners of a rectangle around the blip
        /// position.
        /// </summary>
        public void GSMeatQuarter()
        {
            // The standard four-unit reach.
            var LightReach = 4.0F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (Meat_mapBlip1 == null)
            {
                // Created on the first tick, then kept.
                Meat_mapBlip1 =
                    CreateBlip(
                    new Vector3(-439.602f, -25.5638f, 12f),
                    BlipColor.Green,
                    BlipIcon.Building_Garage,
                    BlipDisplay.MainMapOnly,
                    "Gas Station");
            }

            // CREATE 4 LIGHTS FOR EACH FUEL NOZZLE //
            if (Meat_gasLight1 == null)
            {
                Meat_gasLight1 =
                    CreateLight(
                    new Vector3(-439.602f, -25.5638f, 12f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Meat_gasLight2 == null)
            {
                Meat_gasLight2 =
                    CreateLight(
                    new Vector3(-430.3687f, -25.50055f, 12f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Meat_gasLight3 == null)
            {
                Meat_gasLight3 =
                    CreateLight(
                    new Vector3(-430.0863f, -14.7267f, 12f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Meat_gasLight4 == null)
            {
                Meat_gasLight4 =
                    CreateLight(
                    new Vector3(-439.5435f, -14.62263f, 12f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(Meat_gasLight1.Position) <= LightReach)
            {
                // White while in reach, green once the player moves away, and recomputed every
                // tick.
                Meat_gasLight1.Color = Color.White;
                Refuel();
            }
            else
            {
                Meat_gasLight1.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 2 //
            if (Player.Character.Position.DistanceTo(Meat_gasLight2.Position) <= LightReach)
            {
                Meat_gasLight2.Color = Color.White;
                Refuel();
            }
            else
            {
                Meat_gasLight2.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 3 //
            if (Player.Character.Position.DistanceTo(Meat_gasLight3.Position) <= LightReach)
            {
                Meat_gasLight3.Color = Color.White;
                Refuel();
            }
            else
            {
                Meat_gasLight3.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 4 //
            if (Player.Character.Position.DistanceTo(Meat_gasLight4.Position) <= LightReach)
            {
                Meat_gasLight4.Color = Color.White;
                Refuel();
            }
            else
            {
                Meat_gasLight4.Color = Color.Green;
            }

            #endregion
        }

        /// <summary>
        /// A second single-pump station with the wider 8.5-unit reach, like GSBOABO.
        /// </summary>
        public void GSWestdyke()
        {
            // Wider reach for the lone light.
            var LightReach = 8.5F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (West_mapBlip1 == null)
            {
                // Blip and light share one position.
                West_mapBlip1 =
                    CreateBlip(
                    new Vector3(-1312.715f, 1734.536f, 29.5f),
                    BlipColor.Green,
                    BlipIcon.Building_Garage,
                    BlipDisplay.MainMapOnly,
                    "Gas Station");
            }

            // CREATE A LIGHT FOR THE FUEL NOZZLE //
            if (West_gasLight1 == null)
            {
                // The only light here, so this check is the station's single refuel point.
                West_gasLight1 =
                    CreateLight(
                    new Vector3(-1312.715f, 1734.536f, 29.5f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(West_gasLight1.Position) <= LightReach)
            {
                // Refuel runs only inside this branch, so moving out of range stops fuel being
                // added.
                West_gasLight1.Color = Color.White;
                Refuel();
            }
            else
            {
                West_gasLight1.Color = Color.Green;
            }

            #endregion
        }

        /// <summary>
        /// Four pumps at the corners of a rectangle about nine by eleven units, with the blip on
        /// the first one.
        /// </summary>
        public void GSLancaster()
        {
            // Standard four-unit reach.
            var LightReach = 4.0F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (Cast_mapBlip1 == null)
            {
                // Created once on the first tick.
                Cast_mapBlip1 =
                    CreateBlip(
                    new Vector3(113.2055f, 1142.443f, 15.9f),
                    BlipColor.Green,
                    BlipIcon.Building_Garage,
                    BlipDisplay.MainMapOnly,
                    "Gas Station");
            }

            // CREATE 4 LIGHTS FOR EACH FUEL NOZZLE //
            if (Cast_gasLight1 == null)
            {
                // First pump, at the blip position.
                Cast_gasLight1 =
                    CreateLight(
                    new Vector3(113.2055f, 1142.443f, 15.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Cast_gasLight2 == null)
            {
                Cast_gasLight2 =
                    CreateLight(
                    new Vector3(104.0881f, 1142.442f, 15.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Cast_gasLight3 == null)
            {
                Cast_gasLight3 =
                    CreateLight(
                    new Vector3(104.1526f, 1131.595f, 15.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Cast_gasLight4 == null)
            {
                Cast_gasLight4 =
                    CreateLight(
                    new Vector3(113.1249f, 1131.65f, 15.9f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(Cast_gasLight1.Position) <= LightReach)
            {
                // White and refuel while in reach, green otherwise, as at every station.
                Cast_gasLight1.Color = Color.White;
                Refuel();
            }
            else
            {
                Cast_gasLight1.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 2 //
            if (Player.Character.Position.DistanceTo(Cast_gasLight2.Position) <= LightReach)
            {
                Cast_gasLight2.Color = Color.White;
                Refuel();
            }
            else
            {
                Cast_gasLight2.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 3 //
            if (Player.Character.Position.DistanceTo(Cast_gasLight3.Position) <= LightReach)
            {
                Cast_gasLight3.Color = Color.White;
                Refuel();
            }
            else
            {
                Cast_gasLight3.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 4 //
            if (Player.Character.Position.DistanceTo(Cast_gasLight4.Position) <= LightReach)
            {
                Cast_gasLight4.Color = Color.White;
                Refuel();
            }
            else
            {
                Cast_gasLight4.Color = Color.Green;
            }

            #endregion
        }

        /// <summary>
        /// The last station run on each tick; four pumps with the blip on the first.
        /// </summary>
        public void GSTudor()
        {
            // Standard four-unit reach.
            var LightReach = 4.0F;

            // CREATE BLIP IF DOES NOT CURRENTLY EXIST //
            if (Tudor_mapBlip1 == null)
            {
                // Created once, on the first tick.
                Tudor_mapBlip1 =
                    CreateBlip(
                    new Vector3(-1391.933f, 34.96674f, 8.5f),
                    BlipColor.Green,
                    BlipIcon.Building_Garage,
                    BlipDisplay.MainMapOnly,
                    "Gas Station");
            }

            // CREATE 4 LIGHTS FOR EACH FUEL NOZZLE //
            if (Tudor_gasLight1 == null)
            {
                // First pump, at the blip position.
                Tudor_gasLight1 =
                    CreateLight(
                    new Vector3(-1391.933f, 34.96674f, 8.5f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Tudor_gasLight2 == null)
            {
                Tudor_gasLight2 =
                    CreateLight(
                    new Vector3(-1383.811f, 29.86838f, 8.5f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Tudor_gasLight3 == null)
            {
                Tudor_gasLight3 =
                    CreateLight(
                    new Vector3(-1396.216f, 28.11613f, 8.5f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }
            if (Tudor_gasLight4 == null)
            {
                Tudor_gasLight4 =
                    CreateLight(
                    new Vector3(-1388.055f, 23.07515f, 8.5f),
                    System.Drawing.Color.Green,
                    10,
                    15);
            }

            #region Distance Checks

            // DISTANCE CHECK FOR LIGHT 1 //
            if (Player.Character.Position.DistanceTo(Tudor_gasLight1.Position) <= LightReach)
            {
                // Same white-and-refuel step as the other stations.
                Tudor_gasLight1.Color = Color.White;
                Refuel();
            }
            else
            {
                Tudor_gasLight1.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 2 //
            if (Player.Character.Position.DistanceTo(Tudor_gasLight2.Position) <= LightReach)
            {
                Tudor_gasLight2.Color = Color.White;
                Refuel();
            }
            else
            {
                Tudor_gasLight2.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 3 //
            if (Player.Character.Position.DistanceTo(Tudor_gasLight3.Position) <= LightReach)
            {
                Tudor_gasLight3.Color = Color.White;
                Refuel();
            }
            else
            {
                Tudor_gasLight3.Color = Color.Green;
            }

            // DISTANCE CHECK FOR LIGHT 4 //
            if (Player.Character.Position.DistanceTo(Tudor_gasLight4.Position) <= LightReach)
            {
                // Fourth and last pump check of the tick.
                Tudor_gasLight4.Color = Color.White;
                Refuel();
            }
            else
            {
                Tudor_gasLight4.Color = Color.Green;
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Drains fuelRemove on each tick while the player is in a vehicle and not refuelling. Once
        /// the level reaches zero, every later tick subtracts again, clamps to 0 and stops the
        /// engine again, so the engine cannot stay running until a pump refill lifts the level.
        /// </summary>
        public void CheckFuel()
        {
            // If player is in vehicle and not refueling //
            if (Player.Character.isInVehicle() && !isRefueling)
            {
                // Remove X fuel amount //
                fuelAmount -= fuelRemove;

                // If fuel amount equals zero or less than zero kill the engine //
                if (fuelAmount <= 0)
                {
                    // Clamps so the gauge never shows a negative level and the refill cost never
                    // goes above 300.
                    fuelAmount = 0;
                    // Stops GenerateFuel from treating the empty tank as a fresh vehicle while the
                    // player is still in it.
                    isOutOfFuel = true;
                    veh_CurVehicle.EngineRunning = false;
                }
            }
        }

        /// <summary>
        /// Runs every frame. It first maps fuelColor to gaugeColor, then, only while the player is
        /// in a vehicle and not getting in, draws the gauge 28 pixels left of the radar rectangle.
        /// Two pixels per unit means a full tank spans 200 pixels measured up from Y+207. At
        /// fuelAmount 50, style 1 fills from Y+207 up to Y+107, and style 2 draws a 4-pixel mark at
        /// Y+107.
        /// </summary>
        public void FuelDraw(object sender, GraphicsEventArgs f)
        {
            #region Fuel Color {GUI Customization, Very Cool!}

            // Brown, LOL! //
            if (fuelColor == 1)
                gaugeColor = Color.Brown;

            // Green //
            if (fuelColor == 2)
                gaugeColor = Color.Green;

            // Red //
            if (fuelColor == 3)
                gaugeColor = Color.Red;

            // Blue //
            if (fuelColor == 4)
                gaugeColor = Color.Blue;

            // Black //
            if (fuelColor == 5)
                gaugeColor = Color.Black;

            #endregion

            // Create the rectangle! //
            RectangleF Rectangle = f.Graphics.GetRadarRectangle(FontScaling.Pixel);

            // If the player character is in a vehicle and not getting in draw the rectangle! //
            if (Player.Character.isInVehicle() && !Player.Character.isGettingIntoAVehicle)
            {
                // STANDARD TYPE FUEL GUAGE //

                if (fuelDisplay == 1)
                    f.Graphics.DrawRectangle(new RectangleF((Rectangle.X - 28), Rectangle.Y + 207, 15, -(fuelAmount * 2)), gaugeColor);

                // NEEDLE TYPE FUEL GUAGE //

                if (fuelDisplay == 2)
                    f.Graphics.DrawRectangle(new RectangleF((Rectangle.X - 28), (Rectangle.Y + 207) - (fuelAmount * 2), 15, 4), gaugeColor);

                // END GUAGE TYPES //

                f.Graphics.DrawLine(new PointF(Rectangle.X - 30, (Rectangle.Y + 5)), new PointF(Rectangle.X - 10, (Rectangle.Y + 5)), 3, Color.White);
                // Left edge of the frame at X-29, from Y+4 to Y+209, just outside the bar that
                // starts at X-28 and is 15 pixels wide.
                f.Graphics.DrawLine(new PointF(Rectangle.X - 29, (Rectangle.Y + 4)), new PointF(Rectangle.X - 29, (Rectangle.Y + 209)), 3, Color.White);
                // Right edge at X-11, just past the bar's right side at X-13.
                f.Graphics.DrawLine(new PointF(Rectangle.X - 11, (Rectangle.Y + 4)), new PointF(Rectangle.X - 11, (Rectangle.Y + 209)), 3, Color.White);
                // Bottom edge at Y+208, one pixel below the bar's base at Y+207; the top edge
                // drawn above sits at Y+5, just over the 200-pixel full-tank height.
                f.Graphics.DrawLine(new PointF(Rectangle.X - 30, (Rectangle.Y + 208)), new PointF(Rectangle.X - 10, (Rectangle.Y + 208)), 3, Color.White);
            }
        }
    }
}
