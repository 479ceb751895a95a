/*
 * Serializable holder for one boolean, ShouldTORVATRALogin, defaulting to false.
 */
using System;

[Serializable]
public class SandBoxLoginConfig {
    public bool ShouldTORVATRALogin;
}
