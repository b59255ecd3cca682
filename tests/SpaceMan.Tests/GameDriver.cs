/*
 * Starts a real SpaceMan in the test process and steps it one frame at a time, so tests see the
 * same screens, sprites and input path as the game. Keys come from a list registered once with
 * MonoGame's non-public static Keyboard.SetKeys. Hold, Release and Press only edit that list and
 * then run frames. Get and Set reach private fields and properties by walking base types, which
 * lets tests read and stage game state. Open swaps the top screen for any screen class built by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using MonoGame.Tools.Managers;
using MonoGame.Tools.Screens;
using MonoGame.Tools.Services;
using Xunit;

namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Tests
{
    /// <summary>
    /// Every test class joined to this collection runs one at a time, since the key list is
    /// registered through static Keyboard state and the manager is found through the static
    /// ServicesHelper.
    /// </summary>
    [CollectionDefinition("game", DisableParallelization = true)]
    public class GameCollection { }

    /// <summary>
    /// Runs a real SpaceMan one frame at a time, holding keys through MonoGame's own keyboard state.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        /// <summary>
        /// Matches members of any visibility, instance or static, for the lookups below and for any
        /// non-public screen constructor that Open may need.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly List<Keys> keys = new List<Keys>();

        public SpaceMan Game { get; } = new SpaceMan();

        public GameDriver()
        {
            typeof(Keyboard).GetMethod("SetKeys", All).Invoke(null, new object[] { keys });
            // Disposing a game closes MonoGame's OpenAL context, which it opens once a process.
            typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController").GetMethod("EnsureInitialized").Invoke(null, null);
            // The first frame sets the game up, so a screen is already on the stack when a test
            // starts; MenuTests reads StartScreen as Top right away.
            Game.RunOneFrame();
        }

        public ScreenManager Manager => ServicesHelper.GetService<ScreenManager>();
        /// <summary>
        /// This is the manager's own list object, so it still holds an unloaded screen until the
        /// manager's Update drops it.
        /// </summary>
        public List<Screen> Screens => Get<List<Screen>>(Manager, "screens");
        /// <summary>
        /// Throws if the stack is empty.
        /// </summary>
        public Screen Top => Screens.Last();
        /// <summary>
        /// Above zero once an exit has been asked for; read from the private _isExiting of the
        /// game's Platform.
        /// </summary>
        public bool Exiting => Get<int>(Get<object>(Game, "Platform"), "_isExiting") > 0;

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Game.RunOneFrame();
        }

        public void Hold(Keys key) => keys.Add(key);

        /// <summary>
        /// Removes one occurrence only, so a key held twice stays down after one Release.
        /// </summary>
        public void Release(Keys key) => keys.Remove(key);

        /// <summary>Holds the key for the given frames, then releases it for one frame.</summary>
        public void Press(Keys key, int frames = 1)
        {
            Hold(key);
            Frames(frames);
            Release(key);
            // The released frame lets the keyboard's previous state see the key up, so a following
            // Press of the same key counts as a new press.
            Frames(1);
        }

        /// <summary>Runs frames until the condition holds, at most the given count.</summary>
        public bool FramesUntil(Func<bool> condition, int most)
        {
            // The condition is checked before each frame and once more at the end, so it may run
            // most + 1 times; Level1Tests relies on this to clear lists on every check.
            for (int i = 0; i < most && !condition(); i++) Game.RunOneFrame();
            return condition();
        }

        public Screen Open(string screen, params object[] args)
        {
            Type type = typeof(SpaceMan).Assembly.GetType("Galnelor.Sim.ES.PRITENO.GARLEREL.Screens." + screen);
            // The game comes first, then the extra arguments: Open("GameScreen2", 70) calls the
            // constructor with (Game, 70).
            Screen opened = (Screen)Activator.CreateInstance(type, All, null, new object[] { Game }.Concat(args).ToArray(), null);
            // The old top is only marked here; the frame below drops it and gives the new screen,
            // already loaded by AddScreen, its first Update with the focus.
            Top.Unload();
            Manager.AddScreen(opened);
            Frames(1);
            return opened;
        }

        public static T Get<T>(object target, string name) => (T)Member(target.GetType(), name, m => m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target));

        /// <summary>
        /// Writes fields only; a name found as a property fails the cast.
        /// </summary>
        public static void Set(object target, string name, object value) => Member(target.GetType(), name, m => { ((FieldInfo)m).SetValue(target, value); return null; });

        private static object Member(Type type, string name, Func<MemberInfo, object> use)
        {
            for (; type != null; type = type.BaseType)
            {
                // Private members declared on a base type are not returned for the derived type,
                // hence the walk up; at each level a field wins over a property of the same name.
                MemberInfo member = (MemberInfo)type.GetField(name, All) ?? type.GetProperty(name, All);
                if (member != null) return use(member);
            }
            throw new MissingMemberException(name);
        }

        public void Dispose() => Game.Dispose();
    }
}
