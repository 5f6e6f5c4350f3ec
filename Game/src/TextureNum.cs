/*
 * Draws an integer as a row of GUITexture digit images. fillTextureIndexArray splits value into
 * digit indices, least significant first, then calls updateTexture. updateTexture activates,
 * positions and textures the digit slots for left or right alignment, scaled by AdjustScreen's GUI
 * ratio and offset by its GUI rect. setValue reruns both steps.
 */
using UnityEngine;

/// <summary>
/// 贴图数字
/// 
/// 显示一个数字时可采用数字图片集合显示的方式，替代文字绘制
/// </summary>
public class TextureNum : MonoBehaviour 
{
	public enum Alignment
	{
		ALIGN_LEFT,
		ALIGN_RIGHT,
	}
	
	public Texture2D[] numTexture;
	public GUITexture[] digitTexture;
	
	public Alignment align;
	public int value;
	
	public Rect defaultPixelInset;
	public float zBuffer;
	public bool keepDigit0;
	
	private int[] displayTextureIndex;
	
	private int digitCount = 0;
	
	/// <summary>
	/// Capacity of displayTextureIndex, which Awake allocates before the first fill.
	/// </summary>
	static int MAX_DIGIT = 10;
	void Awake()
	{
		displayTextureIndex = new int[MAX_DIGIT];
		fillTextureIndexArray();
	}
	
	public void setValue(int value)
	{
		this.value = value;
		fillTextureIndexArray();
	}
	
	public int getValue()
	{
		return value;
	}
	
	private void fillTextureIndexArray()
	{
		for(int i=0; i<MAX_DIGIT; ++i)
		{
			displayTextureIndex[i] = -1;
		}
		int num;
		int remain;
		
		//获取数字的位数
		for(num = 1, remain = value; remain >= 10; num++, remain /= 10)
		{
			
		}
		digitCount = num;
		
		//保存每一位帧动画的索引
		int digit;
		// For 305 the indices become 5, 0, 3, followed by -1 in the unused entries.
		for(digit = 0, remain = value; num > 0; num--, remain /= 10, digit ++)
		{
			displayTextureIndex[digit] = remain % 10;
		}
		
		// Pads with zero digits up to the slot count so every slot shows; with 4 slots, 305 reads
		// 0305.
		if(keepDigit0)
		{
			for(int i=digit; i<digitTexture.Length; ++i)
			{
				displayTextureIndex[i] = 0;
			}
			digitCount = digitTexture.Length;
		}
		
		updateTexture();
	}
	
	private void updateTexture()
	{
		float ratio = AdjustScreen.GetGUIRatio();
		Rect rect = AdjustScreen.getGUIRect();
		
		float rectX = rect.x;
		float rectY = -rect.y;
		
		if(align == Alignment.ALIGN_LEFT)
		{
			for(int i=0; i<digitTexture.Length; ++i)
			{
				if(i < digitCount && digitTexture[i] != null)
				{
					digitTexture[i].gameObject.active = true;
					digitTexture[i].transform.position = new Vector3(digitTexture[i].transform.position.x,
						digitTexture[i].transform.position.y, zBuffer);
					// Each slot moves one scaled digit width per index; the y term reduces to
					// rectY + defaultPixelInset.y * ratio.
					digitTexture[i].pixelInset = new Rect(rectX + (defaultPixelInset.x + defaultPixelInset.width * i) * ratio,
						rectY + (defaultPixelInset.y + defaultPixelInset.height) * ratio - defaultPixelInset.height * ratio,
						defaultPixelInset.width * ratio,
						defaultPixelInset.height * ratio);
					
					// Slot 0 takes the most significant digit, and slots past digitCount are
					// deactivated.
					digitTexture[i].texture = numTexture[displayTextureIndex[digitCount - i - 1]];
				}
				else if(digitTexture[i] != null)
				{
					digitTexture[i].gameObject.active = false;
				}
			}
		}
		else if(align == Alignment.ALIGN_RIGHT)
		{
			for(int i=0; i<digitTexture.Length; ++i)
			{
				// Fills from the last slot backward, least significant digit first, so 42 in 4
				// slots uses slots 3 and 2 and hides slots 0 and 1.
				int x = digitTexture.Length - i - 1;
				
				if(i < digitCount && digitTexture[x] != null)
				{
					digitTexture[x].gameObject.active = true;
					digitTexture[x].transform.position = new Vector3(digitTexture[x].transform.position.x,
						digitTexture[x].transform.position.y, zBuffer);
					digitTexture[x].pixelInset = new Rect(rectX + (defaultPixelInset.x + defaultPixelInset.width * x) * ratio,
						rectY + (defaultPixelInset.y + defaultPixelInset.height) * ratio - defaultPixelInset.height * ratio,
						defaultPixelInset.width * ratio,
						defaultPixelInset.height * ratio);
					digitTexture[x].texture = numTexture[displayTextureIndex[i]];
				}
				else if(digitTexture[x] != null)
				{
					digitTexture[x].gameObject.active = false;
				}
			}
		}
		
	}
	
}
