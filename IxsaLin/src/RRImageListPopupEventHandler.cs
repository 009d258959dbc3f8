/*
 * Declares the handler signature that takes a sender object and an RRImageListPopupEventArgs.
 */
using System;

namespace IxsaLin {
	public delegate void RRImageListPopupEventHandler(Object sender, RRImageListPopupEventArgs ilpea);
}
