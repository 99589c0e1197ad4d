/*
 * Previews one immediate-mode GUI element (a button, box, label, slider or window) and builds
 * matching OnGUI source text in a pop-up. Each rect field holds divisors rather than pixels, so a
 * position is the screen size divided by the field's value. LateUpdate refreshes the screen size
 * and, in window-screen mode, the inner window's size. OnGUI draws the preview, and the drawing
 * code also picks the start and end code fragments that codeWindow joins around the divisors. The
 * fragments shown in the pop-up are the ones chosen by the latest preview draw.
 */
using UnityEngine;

/// <summary>
/// ExecuteInEditMode lets OnGUI and LateUpdate run in the editor, so the preview appears without
/// entering play mode.
/// </summary>
[ExecuteInEditMode()]
class guiElementCreator : MonoBehaviour {
	
	public enum Types {Button, Box, Label, Window, hSlider, vSlider}
	
	public Types ElementType;
	/// <summary>
	/// When true, the element is previewed inside a window whose rect comes from windowSize, and
	/// the generated coordinates divide the window size instead of the screen size.
	/// </summary>
	public bool isWindowScreen=false;
	public Rect windowSize;
	private Rect windowSizeDummy;
	/// <summary>
	/// Divisors for the element rect: on a 1920-pixel-wide screen, an x of 4 puts the element at
	/// 480 pixels, and the code text writes sw/4f.
	/// </summary>
	public Rect ER;
	/// <summary>
	/// Opening and closing code fragments for the current element type; the drawing code sets them
	/// and codeWindow reads them.
	/// </summary>
	private string currentStart, currentEnd;
	
	private bool showWindow=false;
	private Rect windowRect, windowRect2;
	/// <summary>
	/// Inner window width and height in pixels, used as the base for the element divisors in
	/// window-screen mode.
	/// </summary>
	private float ww, wh;
	/// <summary>
	/// Prefixes written into the generated coordinates; LateUpdate switches them between the screen
	/// base and the window base.
	/// </summary>
	private string currentSizeW = "sw/";
	private string currentSizeH = "sh/";
	
	public string elementText = "Button Text";
	
	private string btnStart = "if(GUI.Button(new Rect(";
	private string btnEnd = ")) {}";
	
	private string boxStart = "GUI.Box(new Rect(";
	private string boxEnd = ");";
	
	private string lebelStart = "GUI.Label(new Rect(";
	private string lebelEnd = ");";
	
	/// <summary>
	/// The slider fragments read and write a variable named zenmeno, and the generated text
	/// declares that variable before the call.
	/// </summary>
	private string hsStart = "zenmeno = GUI.HorizontalSlider(new Rect(";
	private string hsEnd = " zenmeno, 0, 100);";
	private float hsTest = 1f;
	
	private string vsStart = "zenmeno = GUI.VerticalSlider(new Rect(";
	private string vsEnd = " zenmeno, 0, 100);";
	private float vsTest = 1f;
	
	private string wndR1 = "private Rect windowRect = new Rect(";
	private string wndStart = "if(showWindow) {windowRect = GUI.Window (0, windowRect, window,";
	private string wndEnd = ");}";
	
	private float sw = Screen.width;
	private float sh = Screen.height;
	
	void Start () {
	
	}
	
	void LateUpdate () {
		sw = Screen.width;
		sh = Screen.height;
		
		if(isWindowScreen) {
			// Each windowSize field is a divisor of the screen width or height, so an x of 4 on a
			// 1920-pixel screen places the window at 480.
			windowSizeDummy = new Rect(sw / windowSize.x, sh / windowSize.y, sw / windowSize.width, sh / windowSize.height);
			ww = windowSizeDummy.width;
			wh = windowSizeDummy.height;
			// From here on, the generated element coordinates refer to ww and wh, the inner window
			// size.
			currentSizeW ="ww/";
			currentSizeH ="wh/";
		}
		else {
			currentSizeH ="sh/";
			currentSizeW ="sw/";
		}
	}
	
	/// <summary>
	/// Fills the code window with a text area. In window-screen mode the text also declares the
	/// window rect, its show flag and its callback, and places the element call inside that
	/// callback. Sliders leave out the label text because their end fragment passes the value
	/// variable instead.
	/// </summary>
	private void codeWindow (int winID) {
		if(isWindowScreen) {
			if(ElementType == Types.hSlider || ElementType == Types.vSlider) {
				// Sliders get no label text in the generated call; the value variable is declared
				// with the window's fields and passed in by the end string.
				GUI.TextArea(new Rect(0, 0, windowRect2.width, windowRect2.height), "private bool showWindow = false;\nprivate float zenmeno;\n \n"+wndR1+"sw/"+
				windowSize.x+"f,sh/"+windowSize.y+"f,sw/"+windowSize.width+"f,sh/"+windowSize.height+
				"f);\n \n"+wndStart+"\"Simple Window\""+wndEnd+"\n\nvoid window(int winID) {\n"+
				currentStart+currentSizeW+ER.x.ToString() +"f,"+ currentSizeH+ER.y.ToString() +"f,"+ currentSizeW+ER.width.ToString()+"f,"+ currentSizeH+ER.height.ToString() +"f),"
				+ currentEnd + "\n}");
			}
			else {
				GUI.TextArea(new Rect(0, 0, windowRect2.width, windowRect2.height), "private bool showWindow = false;\n \n"+wndR1+"sw/"+
				windowSize.x+"f,sh/"+windowSize.y+"f,sw/"+windowSize.width+"f,sh/"+windowSize.height+
				"f);\n \n"+wndStart+"\"Simple Window\""+wndEnd+"\n\nvoid window(int winID) {\n"+
				currentStart+currentSizeW+ER.x.ToString() +"f,"+ currentSizeH+ER.y.ToString() +"f,"+ currentSizeW+ER.width.ToString()+"f,"+ currentSizeH+ER.height.ToString() +"f),"+
				"\"" + elementText + "\"" + currentEnd + "\n}");
			}
		}
		else {
			if(ElementType == Types.hSlider || ElementType == Types.vSlider) {
				
				// The slider text declares the value variable first and then makes the call.
				GUI.TextArea(new Rect(0, 0, windowRect2.width, windowRect2.height), "private float zenmeno;\n \n"+currentStart+currentSizeW+ER.x.ToString() +"f,"+ currentSizeH+ER.y.ToString() +"f,"+ currentSizeW+ER.width.ToString()+"f,"+ currentSizeH+ER.height.ToString() +"f),"
				+ currentEnd);
			}
			else if(ElementType == Types.Window) {
				// A Window element also needs a rect field, a show flag and an empty callback in
				// the generated code.
				GUI.TextArea(new Rect(0, 0, windowRect2.width, windowRect2.height), "private bool showWindow = false;\n \n"+wndR1+""+
				currentSizeW+ER.x.ToString()+"f,"+currentSizeH+ER.y.ToString()+"f,"+currentSizeW+ER.width.ToString()+"f,"+
				currentSizeH+ER.height.ToString()+
				"f); \n \n"+ currentStart + "\"" + elementText + "\"" + currentEnd +
				"\n\nvoid window(int winID) { \n    //All windows elements goes here\n}");
			}
			else {
				GUI.TextArea(new Rect(0, 0, windowRect2.width, windowRect2.height), currentStart+currentSizeW+ER.x.ToString() +"f,"+ currentSizeH+ER.y.ToString() +"f,"+ currentSizeW+ER.width.ToString()+"f,"+ currentSizeH+ER.height.ToString() +"f),\""
				+ elementText + "\"" + currentEnd);
			}
		}
	}
	
	void OnGUI() {
		
		// The code window's rect is recomputed from the screen size on every pass, so it follows
		// resolution changes and any drag is replaced on the next pass.
		windowRect2 = new Rect(sw / 13.92f, sh / 19.09f, sw / 1.18f, sh / 1.33f);
		
		if(GUI.Button(new Rect(sw / 4.7f, sh / 1.05f, sw / 1.91f, sh / 21.52f), "Get Code")) {
			showWindow = showWindow == true ? false : true;
		}
		if(showWindow) {
			windowRect2 = GUI.Window(1, windowRect2, codeWindow, "Code");
		}
		
		// In screen mode the preview is drawn directly, and the fragments matching its type are
		// recorded.
		if(isWindowScreen == false) {
			if(ElementType == Types.Button) {
				currentStart = btnStart;
				currentEnd = btnEnd;
				GUI.Button(new Rect(sw / ER.x, sh / ER.y, sw / ER.width, sh / ER.height), elementText);
			}
			else if(ElementType == Types.Box) {
				currentStart = boxStart;
				currentEnd = boxEnd;
				GUI.Box(new Rect(sw / ER.x, sh / ER.y, sw / ER.width, sh / ER.height), elementText);
			}
			else if(ElementType == Types.Label) {
				currentStart = lebelStart;
				currentEnd = lebelEnd;
				GUI.Label(new Rect(sw / ER.x, sh / ER.y, sw / ER.width, sh / ER.height), elementText);
			}
			else if(ElementType == Types.hSlider) {
				currentStart = hsStart;
				currentEnd = hsEnd;
				// The preview slider values are kept only so the sliders move while being tested;
				// they never enter the generated text.
				hsTest = GUI.HorizontalSlider(new Rect(sw / ER.x, sh / ER.y, sw / ER.width, sh / ER.height), hsTest, 1, 100);
			}
			else if(ElementType == Types.vSlider) {
				currentStart = vsStart;
				currentEnd = vsEnd;
				vsTest = GUI.VerticalSlider(new Rect(sw / ER.x, sh / ER.y, sw / ER.width, sh / ER.height), vsTest, 1, 100);
			}
			else if(ElementType == Types.Window) {
				currentStart = wndStart;
				currentEnd = wndEnd;
				// The rect is rebuilt from the divisors on every pass, so the preview window
				// always follows ER.
				windowRect = new Rect(sw / ER.x, sh / ER.y, sw / ER.width, sh / ER.height);
				windowRect = GUI.Window(0, windowRect, window, elementText);
			}
		}
		
		
		
		else {
			// In window-screen mode, window2 draws the element inside a window whose size
			// LateUpdate sets.
			windowSizeDummy = GUI.Window(2, windowSizeDummy, window2, "Simple Window");
		}
		
	}
	/// <summary>
	/// This empty body serves as the callback for the previewed Window element.
	/// </summary>
	private void window(int winID) {
// this block of code for window only		
	}
	
	/// <summary>
	/// Mirrors the screen-mode preview, but divides the inner window size ww and wh, so the
	/// coordinates are relative to the window.
	/// </summary>
	private void window2(int winID) {
// this block of code for window screen only	
		if(ElementType == Types.Button) {
			currentStart = btnStart;
			currentEnd = btnEnd;
			GUI.Button(new Rect(ww / ER.x, wh / ER.y, ww / ER.width, wh / ER.height), elementText);
		}
		else if(ElementType == Types.Box) {
			currentStart = boxStart;
			currentEnd = boxEnd;
			GUI.Box(new Rect(ww / ER.x, wh / ER.y, ww / ER.width, wh / ER.height), elementText);
		}
		else if(ElementType == Types.Label) {
			currentStart = lebelStart;
			currentEnd = lebelEnd;
			GUI.Label(new Rect(ww / ER.x, wh / ER.y, ww / ER.width, wh / ER.height), elementText);
		}
		else if(ElementType == Types.hSlider) {
			currentStart = hsStart;
			currentEnd = hsEnd;
			hsTest = GUI.HorizontalSlider(new Rect(ww / ER.x, wh / ER.y, ww / ER.width, wh / ER.height), hsTest, 1, 100);
		}
		else if(ElementType == Types.vSlider) {
			currentStart = vsStart;
			currentEnd = vsEnd;
			vsTest = GUI.VerticalSlider(new Rect(ww / ER.x, wh / ER.y, ww / ER.width, wh / ER.height), vsTest, 1, 100);
		}
	}
}
