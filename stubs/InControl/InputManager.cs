// Stand-in for the InControl gamepad library: one device whose controls the host says are held
// each frame, by their names (Action1, DPadLeft, LeftTrigger, LeftStickLeft, DirectionDown ...).
using System.Collections.Generic;

namespace InControl
{
    public static class InputManager
    {
        /// <summary>
        /// This stub builds one device once and never replaces it; in InControl the active device
        /// follows whichever attached device was used last.
        /// </summary>
        public static InputDevice ActiveDevice { get; } = new InputDevice();
    }

    public class InputControl
    {
        internal readonly string name;
        private bool wasPressed;

        internal InputControl(string name, List<InputControl> controls)
        {
            this.name = name;
            controls.Add(this);
        }

        public bool IsPressed { get; private set; }

        /// <summary>
        /// True on the frame the control comes up.
        /// </summary>
        public bool WasReleased
        {
            get { return wasPressed && !IsPressed; }
        }

        internal void Hold(bool pressed)
        {
            wasPressed = IsPressed;
            IsPressed = pressed;
        }
    }

    public class TwoAxisInputControl
    {
        internal TwoAxisInputControl(string name, List<InputControl> controls)
        {
            Up = new InputControl(name + "Up", controls);
            Down = new InputControl(name + "Down", controls);
            Left = new InputControl(name + "Left", controls);
            Right = new InputControl(name + "Right", controls);
        }

        public InputControl Up { get; }
        public InputControl Down { get; }
        public InputControl Left { get; }
        public InputControl Right { get; }
    }

    public class InputDevice
    {
        private readonly List<InputControl> controls = new List<InputControl>();

        internal InputDevice()
        {
            Action1 = new InputControl("Action1", controls);
            DPadUp = new InputControl("DPadUp", controls);
            DPadDown = new InputControl("DPadDown", controls);
            DPadLeft = new InputControl("DPadLeft", controls);
            DPadRight = new InputControl("DPadRight", controls);
            LeftTrigger = new InputControl("LeftTrigger", controls);
            RightTrigger = new InputControl("RightTrigger", controls);
            LeftStickButton = new InputControl("LeftStickButton", controls);
            LeftStick = new TwoAxisInputControl("LeftStick", controls);
            Direction = new TwoAxisInputControl("Direction", controls);
        }

        public InputControl Action1 { get; }
        public InputControl DPadUp { get; }
        public InputControl DPadDown { get; }
        public InputControl DPadLeft { get; }
        public InputControl DPadRight { get; }
        public InputControl LeftTrigger { get; }
        public InputControl RightTrigger { get; }
        public InputControl LeftStickButton { get; }
        public TwoAxisInputControl LeftStick { get; }
        public TwoAxisInputControl Direction { get; }

        /// <summary>
        /// The controls named are held this frame, the others are not.
        /// </summary>
        public void Hold(ICollection<string> names)
        {
            foreach (InputControl control in controls)
            {
                control.Hold(names.Contains(control.name));
            }
        }
    }
}
