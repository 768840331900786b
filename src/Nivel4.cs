/*
 * Sets up a level with two initial paths and waves that are identical for every spawn point, plus
 * a timed third path. Start grants 150 gold and builds the map. It then calls get_spawn_points,
 * set_waves and set_spawn_points in that order, so set_waves can index the spawn points already
 * found. set_waves writes one Wave per spawn point and wave index into oleadas. acciones_extra
 * adds scaled time to contador and, once contador reaches contador_max, calls hola a single time.
 * hola adds a path and a spawn point, fills row 2 of oleadas with three waves and calls
 * start_waves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Nivel4 : Nivel
{
    /// <summary>
    /// Scaled time accumulated by acciones_extra and compared against contador_max to decide when
    /// hola runs.
    /// </summary>
    public float contador;
    /// <summary>
    /// Set just before hola is called, so later calls of acciones_extra take the else branch
    /// without calling hola again.
    /// </summary>
    public bool hola_lanzada;
    /// <summary>
    /// Threshold for contador, 120 by default.
    /// </summary>
    public float contador_max = 120f;

    // Start is called before the first frame update
    void Start()
    {
        // The next line uses interfaz, so set_interfaz has to run before it.
        set_interfaz();
        interfaz.dar_oro(150);

        // The map is built before get_spawn_points and set_waves run.
        mapa = new Mapa();
        mapa.genera_mapa(mapa_ancho, mapa_alto);
        // First path: (1,18) to (1,1), (1,1) to (18,1), then up to (18,9). Each consecutive pair
        // shares an x or a y. It is passed first argument 0 and last argument 3.
        Vector2[] puntos = new Vector2[4];
        puntos[0] = new Vector2(1, 18);
        puntos[1] = new Vector2(1, 1);
        puntos[2] = new Vector2(18, 1);
        puntos[3] = new Vector2(18, 9);
        mapa.genera_camino(0, puntos, 3);
        // Second path: a single pair along x = 7, from (7,18) to (7,0), with last argument 1
        // instead of 3. Its y range includes y = 1, the y shared by the first path's points (1,1)
        // and (18,1).
        puntos = new Vector2[2];
        puntos[0] = new Vector2(7, 18);
        puntos[1] = new Vector2(7, 0);
        mapa.genera_camino(0, puntos, 1);

        // set_waves indexes spawn_points, so get_spawn_points has to run first. set_spawn_points
        // follows only once oleadas is filled.
        get_spawn_points();
        set_waves();
        set_spawn_points();
    }

    public override void set_waves()
    {
        // init_waves runs before anything is written into oleadas[count][count2] below.
        init_waves();

        // These working values are declared outside both loops. Each branch replaces the arrays
        // with new ones, and oro and gas stay 20 and 0 for every wave. A wave index with no branch
        // below (5 or more) passes whatever the previous iteration left.
        Wave wave;
        int numero = 1;
        string[] enemigos = new string[] { };
        int[] num_enemigos = new int[] { };
        float[] intervalo = new float[] { };
        int[] veces = new int[] { };
        int oro = 20;
        int gas = 0;
        float wait_time = 1.0f;

        // Unity's object-to-bool test skips null or destroyed entries, and their rows of oleadas
        // are left as init_waves made them. The branches depend only on count2, so every present
        // spawn point gets the same waves.
        for (int count = 0; count < spawn_points.Length; count++)
        {
            if (spawn_points[count])
            {
                for (int count2 = 0; count2 < numero_oleadas; count2++)
                {

                    // In each branch the arrays line up by index: enemigos[i] is the type,
                    // num_enemigos[i] the count, intervalo[i] the seconds between releases and
                    // veces[i] the number of releases of entry i.
                    if (count2 == 0)
                    {
                        // Wave 0: V10 released 4 times and K11 6 times, 10 releases in total.
                        numero = 2;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "V10";
                        enemigos[1] = "K11";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;

                        intervalo[0] = 2.0f;
                        intervalo[1] = 0.5f;

                        veces[0] = 4;
                        veces[1] = 6;

                        wait_time = 1.0f;
                    }

                    else if (count2 == 1)
                    {
                        // Wave 1 has a single entry: K11, 20 releases.
                        numero = 1;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "K11";

                        num_enemigos[0] = 1;

                        intervalo[0] = 1.0f;

                        veces[0] = 20;

                        wait_time = 1.0f;
                    }
                    else if (count2 == 2)
                    {
                        // Wave 2: 20 V10 releases and 6 S01, 26 in total.
                        numero = 2;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "V10";
                        enemigos[1] = "S01";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;

                        intervalo[0] = 2.5f;
                        intervalo[1] = 2f;

                        veces[0] = 20;
                        veces[1] = 6;

                        wait_time = 1.0f;
                    }
                    else if (count2 == 3)
                    {
                        // Wave 3 brings all three types: 20 + 8 + 20 = 48 releases.
                        numero = 3;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "V10";
                        enemigos[1] = "S01";
                        enemigos[2] = "K11";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;

                        intervalo[0] = 3f;
                        intervalo[1] = 2f;
                        intervalo[2] = 0.5f;

                        veces[0] = 20;
                        veces[1] = 8;
                        veces[2] = 20;

                        wait_time = 1.0f;
                    }
                    else if (count2 == 4)
                    {
                        // Wave 4 lists K11 twice, as separate entries with intervalo 0.5 and 1 and
                        // veces 26 and 50. Total: 22 + 10 + 26 + 50 = 108 releases.
                        numero = 4;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "V10";
                        enemigos[1] = "S01";
                        enemigos[2] = "K11";
                        enemigos[3] = "K11";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;

                        intervalo[0] = 3.0f;
                        intervalo[1] = 2f;
                        intervalo[2] = 0.5f;
                        intervalo[3] = 1f;

                        veces[0] = 22;
                        veces[1] = 10;
                        veces[2] = 26;
                        veces[3] = 50;

                        wait_time = 1.0f;
                    }

                    // A new Wave is built for each slot. set_up receives this spawn point's
                    // GameObject along with the arrays, so the wave is tied to that point.
                    wave = new Wave();
                    wave.set_up(spawn_points[count].gameObject, numero, enemigos, num_enemigos, intervalo, veces, oro, gas, wait_time);
                    oleadas[count][count2] = wave;
                }
            }
        }
    }

    /// <summary>
    /// Each call adds Time.deltaTime times game_speed until contador reaches contador_max. With
    /// game_speed 2, 120 units build up over 60 seconds of Time.deltaTime. The increment can
    /// overshoot the limit, and hola runs on the first call that finds contador at or past it.
    /// </summary>
    public override void acciones_extra()
    {
        if (contador < contador_max)
        {
            contador += Time.deltaTime * game_speed;
        }
        else
        {
            if (!hola_lanzada)
            {
                // The flag is set before the call, so hola is not entered again even if
                // acciones_extra is called while hola is still running.
                hola_lanzada = true;
                hola();
            }
        }
    }

    /// <summary>
    /// Third path: (9,9) up to (9,18), across to (18,18) and down to (18,9), which is the same
    /// point where Start's first path ends. It uses first argument 2 here, against 0 in Start.
    /// </summary>
    public void hola()
    {
        Vector2[] puntos = new Vector2[4];
        puntos[0] = new Vector2(9, 9);
        puntos[1] = new Vector2(9, 18);
        puntos[2] =new Vector2(18, 18);
        puntos[3] = new Vector2(18, 9);
        mapa.genera_camino(2, puntos, 1);

        // add_spawn_point returns the GameObject that every wave below is tied to.
        GameObject punto_aparicion = add_spawn_point();

            Wave wave;
            int numero = 1;
            string[] enemigos = new string[] { };
            int[] num_enemigos = new int[] { };
            float[] intervalo = new float[] { };
            int[] veces = new int[] { };
            // These waves grant no oro, unlike the 20 used in set_waves.
            int oro = 0;
            int gas = 0;
            float wait_time = 1.0f;

                // Fixed at 3 waves, independent of numero_oleadas. Only the last wave has more
                // releases, 120 against 10.
                for (int count2 = 0; count2 < 3; count2++)
                {
                    // All three waves release only B20, one per entry at intervalo 1, for 10 + 10
                    // + 120 = 140 releases in total.
                    if (count2 == 0)
                    {
                        numero = 1;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "B20";

                        num_enemigos[0] = 1;

                        intervalo[0] = 1f;

                        veces[0] = 10;

                        wait_time = 1.0f;
                    }
                    else if (count2 == 1)
                    {
                        numero = 1;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "B20";

                        num_enemigos[0] = 1;

                        intervalo[0] = 1f;

                        veces[0] = 10;

                        wait_time = 1.0f;
                    }
                    else if (count2 == 2)
                    {
                        numero = 1;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "B20";

                        num_enemigos[0] = 1;

                        intervalo[0] = 1f;

                        veces[0] = 120;

                        wait_time = 1.0f;
                    }

                    wave = new Wave();
                wave.set_up(punto_aparicion, numero, enemigos, num_enemigos, intervalo, veces, oro, gas, wait_time);
                // Row index 2 is fixed here. oleadas therefore needs at least three rows, with at
                // least three slots in row 2, or this indexing fails.
                oleadas[2][count2] = wave;
                }
        // set_spawn_points and start_waves(false) run only after row 2 is filled, so they see the
        // new waves.
        set_spawn_points();
        start_waves(false);
    }
}
