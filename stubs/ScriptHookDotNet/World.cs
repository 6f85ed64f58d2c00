// STAND-IN FOR SCRIPTHOOKDOTNET AND THE GAME: THE WORLD, ITS PLAYER, VEHICLES, LIGHTS AND MAP BLIPS //
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GTA
{
    public static class Game
    {
        public static Player LocalPlayer;
        public static List<Light> Lights;
        public static List<Blip> Blips;
        public static HashSet<Keys> HeldKeys;
        public static List<string> ShownText;

        static Game()
        {
            NewWorld();
        }

        // A FRESH WORLD: THE PLAYER ON FOOT, NO LIGHTS, BLIPS, HELD KEYS OR TEXT //
        public static void NewWorld()
        {
            LocalPlayer = new Player();
            Lights = new List<Light>();
            Blips = new List<Blip>();
            HeldKeys = new HashSet<Keys>();
            ShownText = new List<string>();
        }

        /// <summary>
        /// THE DURATION IS IGNORED AND THE TEXT IS ONLY RECORDED, WHERE SCRIPTHOOKDOTNET SHOWS IT
        /// ON SCREEN FOR THAT TIME.
        /// </summary>
        public static void DisplayText(string text, int duration)
        {
            ShownText.Add(text);
        }

        /// <summary>
        /// ONLY KEYS PUT IN THE HELD SET COUNT AS PRESSED; SCRIPTHOOKDOTNET ASKS THE REAL KEYBOARD.
        /// </summary>
        public static bool isKeyPressed(Keys key)
        {
            return HeldKeys.Contains(key);
        }
    }

    public class Player
    {
        public Ped Character = new Ped();
        public int Money;
        public bool CanControlCharacter = true;
    }

    public class Ped
    {
        public Vector3 Position;
        public Vehicle CurrentVehicle;
        public bool CanBeDraggedOutOfVehicle = true;
        public bool isGettingIntoAVehicle;

        public bool isInVehicle()
        {
            return CurrentVehicle != null;
        }

        public bool isInVehicle(Vehicle vehicle)
        {
            return vehicle != null && CurrentVehicle == vehicle;
        }
    }

    public class Vehicle
    {
        public bool EngineRunning;
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float DistanceTo(Vector3 position)
        {
            return (float)Math.Sqrt((X - position.X) * (X - position.X) + (Y - position.Y) * (Y - position.Y) + (Z - position.Z) * (Z - position.Z));
        }
    }

    // THE WORLD KEEPS EACH LIGHT MADE //
    public class Light
    {
        public Vector3 Position;
        public Color Color;
        public float Intensity;
        public float Range;
        public bool Enabled;

        public Light()
        {
            Game.Lights.Add(this);
        }
    }

    public enum BlipColor
    {
        Green
    }

    public enum BlipIcon
    {
        Building_Garage
    }

    public enum BlipDisplay
    {
        MainMapOnly
    }

    // THE WORLD KEEPS EACH BLIP MADE //
    public class Blip
    {
        public Vector3 Position;
        public BlipColor Color;
        public BlipIcon Icon;
        public BlipDisplay Display;
        public string Name;
        public bool ShowOnlyWhenNear;

        public static Blip AddBlip(Vector3 position)
        {
            Blip result = new Blip();
            result.Position = position;
            Game.Blips.Add(result);
            return result;
        }
    }
}

namespace GTA.Native
{
    // ONLY HERE SO THAT "using GTA.Native;" FINDS THE NAMESPACE //
    public static class Function
    {
    }
}
