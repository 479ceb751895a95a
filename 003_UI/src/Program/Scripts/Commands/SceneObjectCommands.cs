/*
 * Console commands that show or hide a game object and print the active scene's hierarchy. "go
 * show" and "go hide" resolve their single argument through FindObjectByArgument. A number is
 * treated as an instance ID and searched over every loaded GameObject. Any other text goes first
 * to GameObject.Find, which sees active objects only, then to a substring match over the whole
 * active scene, inactive objects included. That scene list comes from GetAllSceneObject, which
 * walks each root with GetDesendantObjects. "tree" walks the same hierarchy recursively and logs
 * each object indented by its depth. No state is kept between calls.
 */
using System;
using System.Collections;   // For 'IEnumerator'
using System.Collections.Generic;   // For 'IEnumerable'
using System.Linq;
using CUDLR;    // For Console log
using UnityEngine;
using UnityEngine.SceneManagement;
using Console = CUDLR.Console;
using Debug = UnityEngine.Debug;


namespace Program.Scripts.Commands
{
    public static class SceneObjectCommands
    {
        [Command("go show", "set the game object acitve", isCollectable: true)]
        public static void ActivateObject(string[] args)
        {
            // Only args[0] is used; extra arguments are ignored, and an empty array prints usage.
            if (args.Length < 1)
            {
                Console.Log("expected : go show <Object Name or Instance ID>");
                return;
            }

            GameObject go = FindObjectByArgument(args[0]);
            if (go == null)
            {
                // Every path that returns null from FindObjectByArgument has already logged the
                // reason, so nothing more is printed here.
                return;
            }

            go.SetActive(true);
            var message = $"Activate GameObject > {go.name} #{go.GetInstanceID()}";
            Console.Log(message);
        }
        
        /// <summary>
        /// Same flow as ActivateObject, except that it clears the active flag instead of setting
        /// it.
        /// </summary>
        [Command("go hide", "set the game object acitve", isCollectable: true)]
        public static void DeactivateObject(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Log("expected : go hide <Object Name or Instance ID>");
                return;
            }
            
            var go = FindObjectByArgument(args[0]);
            if (go == null)
            {
                return;
            }

            go.SetActive(false);
            var message = $"Deactivate GameObject > {go.name} #{go.GetInstanceID()}";
            Console.Log(message);
        }

        /// <summary>
        /// Returns every descendant of every root first, followed by the roots themselves. The
        /// sequence is lazy, so the hierarchy is read only when it is enumerated.
        /// </summary>
        static IEnumerable<GameObject> GetAllSceneObject()
        {
            var activeScene = SceneManager.GetActiveScene();
            var childObjects = activeScene
                .GetRootGameObjects()
                .SelectMany(GetDesendantObjects);
            // ネストをやめる
            var result = childObjects.Concat(activeScene.GetRootGameObjects());
            
            return result;
        }
        
        // 指定されたゲームオブジェクトの子孫を列挙
        static IEnumerable<GameObject> GetDesendantObjects(GameObject parent)
        {
            foreach (Transform child in parent.transform)
            {
                GameObject go = child.gameObject;
                if (go == null)
                {
                    continue;
                }
                yield return go;
                var c = GetDesendantObjects(go);
                foreach (var cc in c)
                {
                    yield return cc;
                }
            }
        }

        /// <summary>
        /// Lookup order is: numeric instance ID, then an exact active name or path via
        /// GameObject.Find, then a unique substring match among all scene objects. Null is returned
        /// when the ID is not found or the substring matches zero or several objects.
        /// </summary>
        static GameObject FindObjectByArgument(string arg0)
        {
            Debug.LogFormat("arg0=[{0}]", arg0);
            
            // インスタンスIDで検索
            int instanceID;
            // Any argument that parses as an int, such as "123", is only ever tried as an ID; if
            // no object has that ID, the name search is not tried.
            if (Int32.TryParse(arg0, out instanceID))
            {
                // This searches every loaded GameObject, so inactive objects are found here too.
                var gos = Resources.FindObjectsOfTypeAll(typeof(GameObject));
                GameObject go = gos.FirstOrDefault((x => x.GetInstanceID() == instanceID)) as GameObject;
                if (go == null)
                {
                    Console.Log("Object not found with instance ID = " + instanceID);
                }

                return go;
            }

            // アクティブなゲームオブジェクトの検索
            var first = GameObject.Find(arg0);
            if (first != null)
            {
                return first;
            }

            // 非アクティブなゲームオブジェクトに対しては検索
            var allObjects = GetAllSceneObject();
            // The match is a case-sensitive substring test, so "Btn" matches both "Btn" and
            // "OkBtn".
            List<GameObject> gameObjects = (from GameObject x in allObjects.Where(x => x.name.Contains(arg0)) select x).ToList();
            // A single partial match is accepted even if the name is not exact.
            if (gameObjects.Count == 1)
            {
                // ヒットしたのが 1個なら OKにする
                return gameObjects[0];
            }
            if (gameObjects.Count == 0)
            {
                Console.Log("Object not found which name contains string = " + arg0);
                return null;
            }
            
            // With two or more matches, each candidate is listed with its instance ID so the user
            // can retry with an unambiguous number.
            Console.Log("Cannot specify object name with argument = " + arg0);
            Console.Log("Please select from followings");
            gameObjects.ForEach((x) =>
            {
                var message = $"  {x.name} #{x.GetInstanceID()}";
                Console.Log(message);
            });

            return null;
        }

        
        /// <summary>
        /// Prints the scene name unindented, then each root at depth 1 and each deeper level two
        /// more spaces in.
        /// </summary>
        [Command("tree", "show tree of objects in the scene like the hierarcy view", isCollectable: true)]
        public static void ShowObjectTree()
        {
            Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
            GameObject[] roots = scene.GetRootGameObjects();
           
            Console.Log(scene.name);
            foreach (GameObject root in roots)
            {
                ShowObjectNode(root, 1);
            }
        }

        static void ShowObjectNode(GameObject go, int depth)
        {
            // The indent is two spaces per level, so depth 3 gives six spaces.
            string prefix = new String(' ', depth * 2); // print indent
            // Uses activeSelf, so a child whose own flag is on is not marked inactive even when
            // its parent is hidden.
            var message = $"{prefix}{go.name} #{go.GetInstanceID()} {(go.activeSelf ? string.Empty : "<INACTIVE> ")}[lyr={go.layer}, tag={go.tag}]";
            Console.Log(message);

            Transform t = go.transform;
            // Enumerating a Transform visits its direct children in hierarchy order; recursion
            // covers the deeper levels.
            foreach (Transform child in t)
            {
                ShowObjectNode(child.gameObject, depth + 1);
            }
        }
    }
}
