/*
 * Lists input events, some split into true and false variants of the same event.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Trigger
    {
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}
}
