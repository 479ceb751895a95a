// Stand-in for the Utage adventure engine (namespace Utage): the graphic layers. Nothing is drawn
// here; a layer keeps the names of the objects shown on it, and a fade-out takes them off.
using System.Collections.Generic;

namespace Utage
{
    /// <summary>
    /// Build, called while the engine boots, makes one layer for each configured name and hands the
    /// same layer objects to the character group, so an object shown through one lookup is found
    /// through the other; fade times are ignored and objects leave at once.
    /// </summary>
    public class AdvGraphicManager
    {
        private readonly AdvGraphicGroup _characterManager = new AdvGraphicGroup();
        private readonly List<AdvGraphicLayer> _layers = new List<AdvGraphicLayer>();

        public AdvGraphicGroup CharacterManager
        {
            get { return _characterManager; }
        }

        public AdvGraphicLayer FindLayer(string name)
        {
            return _layers.Find(x => x.Name == name);
        }

        internal void Build(AdvLayerSetting setting)
        {
            _layers.Clear();
            foreach (var name in setting.Names)
            {
                var layer = new AdvGraphicLayer(name);
                _layers.Add(layer);
                _characterManager.AddLayer(layer);
            }
        }
    }

    public class AdvGraphicGroup
    {
        private readonly List<AdvGraphicLayer> _layers = new List<AdvGraphicLayer>();

        public AdvGraphicLayer FindLayer(string name)
        {
            return _layers.Find(x => x.Name == name);
        }

        public AdvGraphicLayer FindLayerFromObjectName(string name)
        {
            return _layers.Find(x => x.Contains(name));
        }

        public void FadeOutAll(float fadeTime)
        {
            foreach (var layer in _layers)
            {
                layer.FadeOutAll(fadeTime);
            }
        }

        internal void AddLayer(AdvGraphicLayer layer)
        {
            _layers.Add(layer);
        }
    }

    public class AdvGraphicLayer
    {
        private readonly List<string> _objectNames = new List<string>();

        public AdvGraphicLayer(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        // How many times the layer's canvas was put back to its set-up position.
        public int CanvasResetCount { get; private set; }

        public IList<string> ObjectNames
        {
            get { return _objectNames.AsReadOnly(); }
        }

        public bool Contains(string objectName)
        {
            return _objectNames.Contains(objectName);
        }

        public void Show(string objectName)
        {
            if (!_objectNames.Contains(objectName))
            {
                _objectNames.Add(objectName);
            }
        }

        public void FadeOut(string objectName, float fadeTime)
        {
            _objectNames.Remove(objectName);
        }

        public void FadeOutAll(float fadeTime)
        {
            _objectNames.Clear();
        }

        public void ResetCanvasRectTransform()
        {
            CanvasResetCount++;
        }
    }
}
