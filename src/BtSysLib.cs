using System.Windows.Forms;
using Bt.LibDef;   //import for pinvoke definition
using Bt.SysLib;   //import for system functions

using System.IO;//for input & output file

namespace LanveLin
{
    /// <summary>
    /// Thin wrappers over the Bt.SysLib buzzer and vibrator calls.
    /// </summary>
    class BtSysLib
    {
        /// <summary>
        /// Sounds the buzzer count times. Each beep is on for period and then off for period, at
        /// fixed tone 2 and volume 3.
        /// </summary>
        public static void buzzerOn(uint period, uint count)
        {
            BT_BUZZER_PARAM buzzer = new BT_BUZZER_PARAM();
            buzzer.dwOn = period;               // On period duration
            buzzer.dwOff = period;              // Off period duration
            buzzer.dwCount = count;             // Count
            buzzer.bTone = 2;                   // Buzzer tone
            buzzer.bVolume = 3;                 // Buzzer volume          

            Bt.SysLib.Device.btBuzzer(1, buzzer);
        }
        /// <summary>
        /// Vibrates count times, with equal on and off periods, the same way as buzzerOn.
        /// </summary>
        public static void vibrateOn(uint period, uint count)
        {
            BT_VIBRATOR_PARAM vibrator = new BT_VIBRATOR_PARAM();
            vibrator.dwOn = period;               // On period duration
            vibrator.dwOff = period;              // Off period duration
            vibrator.dwCount = count;             // Count

            Bt.SysLib.Device.btVibrator(1, vibrator);
        }
    }
}
