/// Contains all possible event types for a keyboard.
public enum GvrKeyboardEvent {
  /// An unknown error was encountered by the keyboard service.
  GVR_KEYBOARD_ERROR_UNKNOWN = 0,

  /// The keyboard service was not connected when the keyboard was requested to be shown.
  GVR_KEYBOARD_ERROR_SERVICE_NOT_CONNECTED = 1,

  /// No available locales.
  GVR_KEYBOARD_ERROR_NO_LOCALES_FOUND = 2,

  /// Failed to load the Android keyboard APK.
  GVR_KEYBOARD_ERROR_SDK_LOAD_FAILED = 3,

  /// Keyboard is now visible to the user.
  GVR_KEYBOARD_SHOWN = 4,

  /// The user has closed the keyboard in VR.
  GVR_KEYBOARD_HIDDEN = 5,

  /// User entered new input in the VR keyboard.
  GVR_KEYBOARD_TEXT_UPDATED = 6,

  /// User has committed their input in the VR keyboard.
  GVR_KEYBOARD_TEXT_COMMITTED = 7
}
