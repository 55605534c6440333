/*
 * Turns one text command into engine actions and a one-line answer. Run splits the line into
 * words, clears the engine log and lets Do dispatch on the first word, then appends any errors the
 * engine recorded meanwhile. Acting commands set input or send a message to components through
 * Engine.Send, then advance with Engine.Frame. Find resolves the object names that hit, particle,
 * shoot and show take, and Show condenses an object's components into one line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's commands, one a line. Those that act run frames; show, list, prefs and scene only
/// look. Each answers in a short line; script errors met on the way are added to it.
/// </summary>
public static class Commands
{
    /// <summary>Damage of one shot of the player's gun, which is not part of the game's code.</summary>
    public const int ShotDamage = 100;

    public static string Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do not shift the words: "hold  Space 3"
        // still gives hold, Space, 3.
        string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return "";
        // Cleared first so the errors appended below are only those raised while this command ran.
        Engine.ClearLog();
        string answer;
        // A missing word raises IndexOutOfRangeException, a bad number FormatException and an
        // unknown key name ArgumentException. All three give the same "cannot do that" answer, and
        // any other exception is not caught here.
        try
        {
            answer = Do(word);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            answer = "cannot do that: " + line.Trim();
        }
        return Engine.Errors.Count == 0 ? answer : answer + " | errors: " + string.Join("; ", Engine.Errors);
    }

    static string Do(string[] word)
    {
        switch (word[0])
        {
            case "key":
                return Hold(word[1], 1);
            case "hold":
                return Hold(word[1], int.Parse(word[2]));
            case "click":
                return Click(word[1]);
            case "swipe":
                // Any word but left swipes right: left moves from x 600 to 200, otherwise from 200
                // to 600, always at y 300. Began and Moved (at the midpoint, 400) each get a frame
                // here, and Ended gets the frame run by Frames(1), so a swipe takes three frames.
                float from = word[1] == "left" ? 600f : 200f, to = word[1] == "left" ? 200f : 600f;
                Input.SetTouch(TouchPhase.Began, from, 300f);
                Engine.Frame();
                Input.SetTouch(TouchPhase.Moved, (from + to) / 2f, 300f);
                Engine.Frame();
                Input.SetTouch(TouchPhase.Ended, to, 300f);
                return Frames(1);
            case "wait":
                // Seconds are parsed with the invariant culture and rounded to whole frames of
                // Engine.FrameTime, so a wait under half a frame runs none.
                return Frames((int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / Engine.FrameTime));
            case "frames":
                return Frames(int.Parse(word[1]));
            case "hit":
                return Hit(word[1], word[2]);
            case "particle":
                return Particle(word[1]);
            case "shoot":
                return Shoot(word[1]);
            case "show":
                GameObject shown = Find(word[1]);
                return shown == null ? "no object " + word[1] : Show(shown);
            case "list":
                // Only objects active in the hierarchy are listed, filtered by tag when a second
                // word is given, one "#id name tag" per line.
                return string.Join(Environment.NewLine, Engine.Objects.Where(go => go.activeInHierarchy && (word.Length < 2 || go.tag == word[1]))
                    .Select(go => "#" + go.GetInstanceID() + " " + go.name + " " + go.tag));
            case "prefs":
                return string.Join(Environment.NewLine, PlayerPrefs.Lines());
            case "scene":
                return Invariant($"scene {Engine.SceneName(Engine.loadedLevel)}; time {Time.time:0.##}; time scale {Time.timeScale}; url {Engine.OpenedUrl ?? "none"}; quit {(Engine.QuitRequested ? "yes" : "no")}");
            default:
                return "unknown command " + word[0];
        }
    }

    static string Invariant(FormattableString text) { return text.ToString(CultureInfo.InvariantCulture); }

    static string Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
        return "ok";
    }

    static string Hold(string key, int frames)
    {
        // Enum.Parse matches the KeyCode name case-sensitively, and a wrong name throws
        // ArgumentException, which Run turns into "cannot do that".
        var code = (KeyCode)Enum.Parse(typeof(KeyCode), key);
        for (int i = 0; i < frames; i++)
        {
            // The flag is true only on the first frame of the hold; key passes 1 frame and hold
            // passes its count.
            Input.Press(code, i == 0);
            Engine.Frame();
        }
        return "ok";
    }

    /// <summary>Calls a public method of the active Type, as the button wired to it does.</summary>
    static string Click(string typeAndMethod)
    {
        string[] part = typeAndMethod.Split('.');
        // The type is looked up by name in the assembly holding MenuUIManager, and the method
        // among public ones with no parameters. A missing type or object and an unknown method
        // each get their own answer before anything is sent.
        Type type = typeof(MenuUIManager).Assembly.GetType(part[0]);
        Component target = type == null ? null : (Component)UnityEngine.Object.FindObjectOfType(type);
        if (target == null) return "no active " + part[0];
        if (type.GetMethod(part[1], Type.EmptyTypes) == null) return part[0] + " has no method " + part[1];
        Engine.Send(target, part[1]);
        return Frames(1);
    }

    /// <summary>A collision on the object by another one tagged tag (a bullet, a missile).</summary>
    static string Hit(string name, string tag)
    {
        GameObject target = Find(name);
        if (target == null) return "no object " + name;
        // The other object is made fresh at the root, named and tagged with tag, and every
        // component of the target receives OnCollisionEnter with a Collision around it.
        GameObject other = Build.Prefab(Build.Make(tag, null, true, tag));
        foreach (Component c in target.GetComponents<Component>()) Engine.Send(c, "OnCollisionEnter", new Collision(other));
        return Frames(1);
    }

    static GameObject PlayerGun()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // GetComponentsInChildren includes the player itself, so the first object named Gun on the
        // player or below it is used.
        return player == null ? null : player.GetComponentsInChildren<Transform>().Select(t => t.gameObject).FirstOrDefault(go => go.name == "Gun");
    }

    /// <summary>A particle of the player's gun hits the object: both get the particle collision.</summary>
    static string Particle(string name)
    {
        GameObject target = Find(name), gun = PlayerGun();
        if (target == null || gun == null) return "no object " + (target == null ? name : "Player/Gun");
        // The target's components get the gun object and the gun's components get the target, so a
        // script on either side sees the hit.
        foreach (Component c in target.GetComponents<Component>()) Engine.Send(c, "OnParticleCollision", gun);
        foreach (Component c in gun.GetComponents<Component>()) Engine.Send(c, "OnParticleCollision", target);
        return Frames(1);
    }

    /// <summary>The player's shot: one round from the clip, and the hit on the object's DamageManager.</summary>
    static string Shoot(string name)
    {
        GameObject target = Find(name);
        DamageManager damage = target == null ? null : target.GetComponent<DamageManager>();
        if (damage == null) return "nothing to shoot at " + name;
        // An empty clip stops the shot before a round is taken or damage is sent.
        if (PlayerPrefs.GetInt("ClipAmount") <= 0) return "clip empty";
        PlayerPrefs.SetInt("ClipAmount", PlayerPrefs.GetInt("ClipAmount") - 1);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // The direction runs from the player to the target and is not normalized; with no Player
        // it is zero.
        Vector3 direction = player == null ? Vector3.zero : target.transform.position - player.transform.position;
        // ShotDamage 100 against DamageManager's default HP of 100 brings HP to 0, so one shot
        // kills an enemy with that default; force is 20 and part index 0.
        Engine.Send(damage, "ApplyDamage", ShotDamage, direction, 20f, 0);
        return Frames(1);
    }

    /// <summary>An object by #id, else the first active one of that name, else any of that name.</summary>
    public static GameObject Find(string name)
    {
        if (name.StartsWith("#")) return Engine.Objects.FirstOrDefault(go => "#" + go.GetInstanceID() == name);
        return Engine.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(go => go.name == name);
    }

    static string Show(GameObject go)
    {
        var parts = new List<string>
        {
            go.name + " #" + go.GetInstanceID() + " " + go.tag,
            go.activeInHierarchy ? "active" : "inactive",
            "position " + go.transform.position,
            "rotation " + go.transform.eulerAngles,
        };
        foreach (Component c in go.GetComponents<Component>())
        {
            // Each component adds at most one part, from the first case it matches. The specific
            // cases come before the Behaviour case, which names any other Behaviour by type and
            // marks it " (off)" when disabled, and components matching no case are left out.
            switch (c)
            {
                case Text text: parts.Add("text \"" + text.text + "\""); break;
                case Image image: parts.Add(Invariant($"sprite {image.sprite?.name ?? "none"}, fill {image.fillAmount:0.###}")); break;
                case Button button: parts.Add("button " + (button.enabled ? "on" : "off")); break;
                case Slider slider: parts.Add(Invariant($"slider {slider.value:0.##}")); break;
                case Animator animator:
                    parts.Add("animator " + (animator.enabled ? "on" : "off") + " {" + string.Join(", ", animator.parameters.Select(p => p.Key + "=" + p.Value)) + "}");
                    break;
                case Light light: parts.Add(Invariant($"light {light.intensity:0.##}")); break;
                case AudioSource audio: parts.Add(audio.isPlaying ? "audio playing" : "audio silent"); break;
                case ParticleEmitter emitter: parts.Add("emit " + (emitter.emit ? "on" : "off")); break;
                case Rigidbody body: parts.Add("velocity " + body.velocity); break;
                case DamageManager damage: parts.Add("HP " + damage.HP); break;
                case Behaviour behaviour when !(c is Transform): parts.Add(c.GetType().Name + (behaviour.enabled ? "" : " (off)")); break;
            }
        }
        parts.AddRange(Engine.Drawn.Where(d => d.Key == go).Select(d => "drew " + d.Value));
        return string.Join("; ", parts);
    }
}
