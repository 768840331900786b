using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The grid of tiles, cell (x, y) at world (x*3, 0, y*3), and the paths laid on it.
/// </summary>
public class Mapa {
	public Pieza[,] piezas;

	public void genera_mapa (int ancho, int alto, int tipo = -1) {
		piezas = new Pieza[ancho, alto];
		for (int x = 0; x < ancho; x++) {
			for (int y = 0; y < alto; y++) {
				GameObject obj = Object.Instantiate (Resources.Load ("Piezas/Pieza", typeof(GameObject)), new Vector3 (x * 3, 0, y * 3), new Quaternion (0, 0, 0, 0)) as GameObject;
				piezas [x, y] = obj.GetComponent<Pieza> ();
				piezas [x, y].tipo = tipo;
			}
		}
	}

	/// <summary>
	/// Walks the points cell by cell (diagonal while both coordinates differ). tipo: 0 terrestre,
	/// 1 aereo, 2 acuatico. Bit 1 of spawns puts a start spawn on the first cell, bit 2 an exit on the
	/// last one.
	/// </summary>
	public void genera_camino (int tipo, Vector2[] puntos, int spawns) {
		List<int[]> celdas = new List<int[]> ();
		int x = (int)puntos [0].x;
		int y = (int)puntos [0].y;
		celdas.Add (new int[] { x, y });
		for (int i = 1; i < puntos.Length; i++) {
			while (x != (int)puntos [i].x || y != (int)puntos [i].y) {
				x += System.Math.Sign ((int)puntos [i].x - x);
				y += System.Math.Sign ((int)puntos [i].y - y);
				celdas.Add (new int[] { x, y });
			}
		}
		foreach (int[] c in celdas) {
			Pieza p = piezas [c [0], c [1]];
			if (p.soy_reemplazable (tipo)) {
				p.construible = false;
				p.aereo = true;
				if (tipo == 0) {
					p.terrestre = true;
				} else if (tipo == 2) {
					p.acuatico = true;
				}
			}
		}
		if ((spawns & 1) != 0) {
			reemplaza (celdas [0], "Piezas/Spawn");
		}
		if ((spawns & 2) != 0) {
			reemplaza (celdas [celdas.Count - 1], "Piezas/Salida");
		}
		for (int i = 0; i < celdas.Count - 1; i++) {
			piezas [celdas [i] [0], celdas [i] [1]].vengo_de (piezas [celdas [i + 1] [0], celdas [i + 1] [1]]);
		}
	}

	private void reemplaza (int[] celda, string prefab) {
		Pieza vieja = piezas [celda [0], celda [1]];
		if (vieja.GetComponent<Spawn> () != null) {
			return;
		}
		Object.Destroy (vieja.gameObject);
		GameObject obj = Object.Instantiate (Resources.Load (prefab, typeof(GameObject)), vieja.transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
		Pieza nueva = obj.GetComponent<Pieza> ();
		foreach (Pieza salida in vieja.direcciones) {
			nueva.vengo_de (salida);
		}
		piezas [celda [0], celda [1]] = nueva;
	}
}
