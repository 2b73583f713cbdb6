// Helpers: the tests play the example's own scenes through the stand-in's input, one at a time.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    readonly int errorsBefore;

    protected Play()
    {
        Scenes.Register();
        UnityEngine.Random.seed = 7;
        Time.timeScale = 1;
        foreach (KeyCode key in System.Enum.GetValues(typeof(KeyCode))) Engine.Release(key);
        Engine.Mouse(new Vector3(-1, -1, 0), false);
        errorsBefore = Engine.Errors;
    }

    protected static void Load(int level) => Engine.Load(level);
    protected static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Step(); }
    protected static void Seconds(float seconds) => Frames((int)System.Math.Round(seconds / 0.02f));
    protected static void Do(string command) => Assert.Equal("", Game.Run(command));
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name).guiText.text;
    protected static int Count(string name) => Engine.SceneObjects.Count(g => g.name == name);
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static GameObject Hero => GameState.HeroObject;
    protected static Damage Health(GameObject g) => g.GetComponent<Damage>();

    /// <summary>Enters a map as the hero select does and lets its scripts start; random gifts
    /// stay away unless asked for, so that they change no count.</summary>
    protected static void Map(int level, int hero = 1, bool gifts = false)
    {
        GameState.CurrentSelectedHero = hero;
        GameState.CurrentloadedLevel = level;
        Load(level);
        if (!gifts) Get<GameManager>("Game Manager").GiftPriud = float.MaxValue;
        Frames(2);
    }

    /// <summary>An enemy spawned by the map's own WaveSpawner, moved to a spot.</summary>
    protected static GameObject Spawn(int kind, string name, Vector3 at)
    {
        Get<WaveSpawner>("Wave Spawner").SetEnemyKind(kind);
        var spawned = Engine.SceneObjects.Last(g => g.name == name);
        spawned.transform.position = at;
        return spawned;
    }

    /// <summary>A spawned enemy that stands still, with the given health.</summary>
    protected static GameObject StillEnemy(int kind, string name, Vector3 at, int health = 1000)
    {
        var enemy = Spawn(kind, name, at);
        enemy.GetComponent<EnemyMover>().speed = 0;
        Health(enemy).MaxHealth = health;
        return enemy;
    }

    protected void NoScriptErrors() => Assert.Equal(errorsBefore, Engine.Errors);
}
