/*
 * Bundles four Inspector-assigned scene references (the engine object, UI root, movie texture
 * object and scale button) and exposes them read-only to the movie commands. Start throws a
 * NullReferenceException naming the first unassigned field, so a missing reference surfaces as
 * soon as the component starts.
 */
using System;
using UnityEngine;

namespace Utage
{
  public class CustomCommandSimpleMovieObjects : MonoBehaviour
  {
    [SerializeField]
    private GameObject _advEngine;
    [SerializeField]
    private GameObject _ui;
    [SerializeField]
    private GameObject _movieTextureObject;
    [SerializeField]
    private GameObject _scaleButton;

    public GameObject AdvEngine
    {
      get
      {
        return this._advEngine;
      }
    }

    public GameObject Ui
    {
      get
      {
        return this._ui;
      }
    }

    public GameObject MovieTextureObject
    {
      get
      {
        return this._movieTextureObject;
      }
    }

    public GameObject ScaleButton
    {
      get
      {
        return this._scaleButton;
      }
    }

    private void Start()
    {
      // The casts select Unity's overloaded equality, which also treats destroyed objects as null.
      // Checks stop at the first missing reference.
      if ((UnityEngine.Object) this._advEngine == (UnityEngine.Object) null)
        throw new NullReferenceException("_advEngine の値が null です - 参照が外れています");
      if ((UnityEngine.Object) this._ui == (UnityEngine.Object) null)
        throw new NullReferenceException("_ui の値が null です - 参照が外れています");
      if ((UnityEngine.Object) this._movieTextureObject == (UnityEngine.Object) null)
        throw new NullReferenceException("_movieTextureObject の値が null です - 参照が外れています");
      if ((UnityEngine.Object) this._scaleButton == (UnityEngine.Object) null)
        throw new NullReferenceException("_scaleButton の値が null です - 参照が外れています");
    }
  }
}
