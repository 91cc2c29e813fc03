using UnityEngine;

/// A host may implement this interface to obtain an arm model object from GvrControllerMain.
/// GvrControllerMain will call ArmModel setter when a new arm model is obtained before anything
/// else except the prefab instantiation.
/// Multiple hosts are allowed to exist simultaneously.
/// This interface can only be used when EnableArmModel() is checked on the scene prefab.
public interface IGvrArmModelReceiver {
  /// The arm model.
  GvrBaseArmModel ArmModel { get; set; }
}
