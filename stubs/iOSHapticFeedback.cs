// Stand-in for the iOSHapticFeedback plug-in (the phone's vibration): a pulse is printed.
using System;

public class iOSHapticFeedback
{
    public enum iOSFeedbackType { ImpactMedium, Success, Failure }

    public static iOSHapticFeedback Instance { get; } = new iOSHapticFeedback();

    public void Trigger(iOSFeedbackType feedback) => Console.WriteLine("[haptic] " + feedback);
}
