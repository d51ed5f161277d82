using UnityEngine;

/// <summary>
/// Rescales a texture in place; Point takes for each new pixel the source pixel it falls on.
/// </summary>
public static class TextureScale {
	public static void Point(Texture2D tex, int newWidth, int newHeight) {
		Color32[] source = tex.GetPixels32();
		Color32[] result = new Color32[newWidth * newHeight];
		for (int y = 0; y < newHeight; y++) {
			for (int x = 0; x < newWidth; x++) {
				result[y * newWidth + x] = source[y * tex.height / newHeight * tex.width + x * tex.width / newWidth];
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels32(result);
		tex.Apply();
	}
}
