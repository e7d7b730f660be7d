using UnityEngine;

public class UIUtil {
	public enum NumberAlignment{
		Left,
		Middle,
		Right,
	};

	/// <summary>
	/// Builds the text reversed, adding a comma after every third character from the right unless a
	/// '+' or '/' comes before it, then reverses it back: "1234567" gives "1,234,567". Each number
	/// of a fraction is counted on its own: "1000/300" gives "1,000/300".
	/// </summary>
	private static string addCommaToString(string source){
		string retValue = string.Empty;
		int index = source.Length - 1;
		int counter = 0;
		while(index >= 0){
			counter++;
			retValue += source[index];
			if(source[index] == '/'){
				counter = 0;
			}
			if(counter == 3){
				counter=0;
				if(index-1>=0 && source[index-1]!='+' && source[index-1]!='/'){
					retValue += ',';
				}
			}
			index--;
		}
		string finalValue = string.Empty;
		for(int i=retValue.Length-1;i>=0;i--){
			finalValue+=retValue[i];
		}
		return finalValue;
	}

	/// <summary>
	/// Rect is a struct, so only this copy moves. Slot n sits (width + space) * n to the right of
	/// start.
	/// </summary>
	private static Rect getIndexPixelInset(Rect start, int index, float space){
		start.x += start.width * index + space * index;
		return start;
	}

	private static Rect getScaledPixelInset(Rect pixelInset, Vector2 globalScale){
		pixelInset.x *= globalScale[0];
		pixelInset.y *= globalScale[1];

		pixelInset.width *= globalScale[0];
		pixelInset.height *= globalScale[1];

		return pixelInset;
	}

	
	
	/**
	 * @fn numConvertToTextureShow()
	 * @brief 数字を、GUITextureのアニメーションに変換して表示する
	 * @param[in] parent			表示するTextureの親となるGameObject
	 * @param[in] num				表示する数値
	 * @param[in] textures			0~9を含む加算する数値群(',','/','+'など)
	 * @param[in] startPixelInset	表示する起点位置
	 * @param[in] spaceSize			分割するスペースサイズ
	 * @param[in] globalScale		スクリーンサイズ倍率
	 * @param[in] isAddComma		カンマを追加するかどうか
	 * @param[in] align				文字揃え
	 * @return None
	 */
	public static void numConvertToTextureShow( GameObject parent, int num, Texture[] textures,Rect startPixelInset, float spaceSize, 
		Vector2 globalScale, bool isAddComma, NumberAlignment align, int z_layer) {
			
		string strNum = num.ToString();
		numConvertToTextureShow(parent, strNum, textures, startPixelInset, spaceSize, globalScale, isAddComma, align, z_layer);
	}

	public static void numConvertToTextureShow( GameObject parent, string strNum, Texture[] textures,Rect startPixelInset, float spaceSize, 
	                                           Vector2 globalScale, bool isAddComma, NumberAlignment align, int z_layer) {
		
		if(isAddComma){
			strNum = addCommaToString(strNum);	
		}
		
		
		int index = 0;
		if(align==NumberAlignment.Left){
			index = 0;
		}else if(align==NumberAlignment.Middle){
			// Integer division: five characters give -2, which centres the third character on the
			// start rect.
			index = -strNum.Length/2;
		}else{
			// The last character lands on the start rect, so the text extends leftwards.
			index = 1-strNum.Length;
		}
		
		Rect pixelInset = startPixelInset;
		for(int i=0;i<strNum.Length;i++){
			pixelInset = getIndexPixelInset(startPixelInset, i+index, spaceSize);
			
			GameObject go = new GameObject("num"+strNum[i].ToString());
			go.transform.parent = parent.transform;
			go.AddComponent<GUITexture>();
			
			// textures needs at least 13 entries: digits 0-9, then comma, slash and plus. Any
			// other character makes int.Parse throw.
			if(strNum[i]==','){
				go.GetComponent<GUITexture>().texture = textures[10];
			}else if(strNum[i]=='/'){
				go.GetComponent<GUITexture>().texture = textures[11];
			}else if(strNum[i]=='+'){
				go.GetComponent<GUITexture>().texture = textures[12];
			}else{
				go.GetComponent<GUITexture>().texture = textures[int.Parse(strNum[i].ToString())];
			}
			
			go.transform.localPosition = new Vector3(0,0,z_layer);
			// With x and y scale at zero, the GUITexture's size comes from pixelInset alone.
			go.transform.localScale = new Vector3(0,0,1);
			// Scaling comes after the offset, so the spacing scales too.
			pixelInset = getScaledPixelInset(pixelInset, globalScale);
			go.GetComponent<GUITexture>().pixelInset = pixelInset;
		}
	}
}
