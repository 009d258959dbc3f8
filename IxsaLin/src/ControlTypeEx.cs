/*
 * Chooses whether UpDownTextBox shows minutes:seconds time or a one-decimal duration.
 */
namespace IxsaLin {
	public enum ControlTypeEx {
		TimeControl = 1,
		DurationControl = 2,
	}
}
