/*
 * Sets up a level with one long winding path, eight wave definitions and a timed change to the
 * map. Start grants 400 gold, builds the map, then calls get_spawn_points, set_waves and
 * set_spawn_points in that order. set_waves gives every present spawn point the same waves, with
 * oro and wait_time set in each branch. acciones_extra accumulates scaled time and calls hola once
 * when contador reaches contador_max. hola only adds six short paths between the points at y = 11
 * and y = 9; it adds no spawn point or waves and does not call start_waves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Nivel6 : Nivel
{
    /// <summary>
    /// Scaled time summed by acciones_extra and compared with contador_max.
    /// </summary>
    public float contador;
    /// <summary>
    /// Raised before hola is called, so hola is called at most once.
    /// </summary>
    public bool hola_lanzada;
    /// <summary>
    /// Time threshold before hola, 120 by default.
    /// </summary>
    public float contador_max = 120f;

    // Start is called before the first frame update
    void Start()
    {
        // interfaz is used on the next line, so set_interfaz must run first.
        set_interfaz();
        interfaz.dar_oro(400);
        mapa = new Mapa();
        mapa.genera_mapa(mapa_ancho, mapa_alto);
        // Eighteen points trace a serpentine, with consecutive pairs sharing an x or a y. The
        // upper half zigzags between y = 20 and y = 11 at x = 1, 6, 11 and 16, then the path runs
        // down x = 20 to y = 1. The lower half zigzags between y = 1 and y = 9 back to (1,1).
        Vector2[] puntos = new Vector2[18];
        puntos[0] = new Vector2(1, 20);
        puntos[1] = new Vector2(1, 11);
        puntos[2] = new Vector2(6, 11);
        puntos[3] = new Vector2(6, 20);
        puntos[4] = new Vector2(11, 20);
        puntos[5] = new Vector2(11, 11);
        puntos[6] = new Vector2(16, 11);
        puntos[7] = new Vector2(16, 20);
        puntos[8] = new Vector2(20, 20);
        puntos[9] = new Vector2(20, 1);
        puntos[10] = new Vector2(16, 1);
        puntos[11] = new Vector2(16, 9);
        puntos[12] = new Vector2(11, 9);
        puntos[13] = new Vector2(11, 1);
        puntos[14] = new Vector2(6, 1);
        puntos[15] = new Vector2(6, 9);
        puntos[16] = new Vector2(1, 9);
        puntos[17] = new Vector2(1, 1);
        mapa.genera_camino(0, puntos, 3);

        // set_waves reads spawn_points, so get_spawn_points runs before it, and set_spawn_points
        // runs after the waves exist.
        get_spawn_points();
        set_waves();
        set_spawn_points();
    }

    public override void set_waves()
    {
        // init_waves prepares oleadas before the loops write oleadas[count][count2].
        init_waves();

        Wave wave;
        int numero = 1;
        string[] enemigos = new string[] { };
        int[] num_enemigos = new int[] { };
        float[] intervalo = new float[] { };
        int[] veces = new int[] { };
        // Every branch below assigns oro: 25 in waves 0 to 2 and 50 in waves 3 to 7. wait_time is
        // 3 in every wave.
        int oro = 0;
        int gas = 0;
        float wait_time = 1.0f;

        // Unity's object-to-bool test skips null or destroyed spawn points. The waves depend only
        // on count2, so each present point gets the same list.
        for (int count = 0; count < spawn_points.Length; count++)
        {
            if (spawn_points[count])
            {
                for (int count2 = 0; count2 < numero_oleadas; count2++)
                {

                    // In each branch the arrays line up by index: enemigos[i] is the type,
                    // num_enemigos[i] the count, intervalo[i] the seconds between releases and
                    // veces[i] the number of releases of entry i. numero must equal their length.
                    if (count2 == 0)
                    {
                        // Wave 0: only S02, 4 releases at intervalo 3.
                        numero = 1;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S02";

                        num_enemigos[0] = 1;

                        intervalo[0] = 3f;

                        veces[0] = 4;

                        oro = 25;
                        wait_time = 3f;
                    }

                    else if (count2 == 1)
                    {
                        // Wave 1 adds 8 B20 releases to the 4 S02.
                        numero = 2;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S02";
                        enemigos[1] = "B20";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;

                        intervalo[0] = 3f;
                        intervalo[1] = 1f;

                        veces[0] = 4;
                        veces[1] = 8;

                        oro = 25;
                        wait_time = 3f;
                    }
                    else if (count2 == 2)
                    {
                        // Wave 2 adds 8 V10: 4 + 8 + 8 = 20 releases.
                        numero = 3;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S02";
                        enemigos[1] = "B20";
                        enemigos[2] = "V10";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;

                        intervalo[0] = 3f;
                        intervalo[1] = 1f;
                        intervalo[2] = 1f;

                        veces[0] = 4;
                        veces[1] = 8;
                        veces[2] = 8;

                        oro = 25;
                        wait_time = 3f;
                    }
                    else if (count2 == 3)
                    {
                        // Wave 3 swaps V10 for K13 and raises oro to 50: 5 + 12 + 4 = 21 releases.
                        numero = 3;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S02";
                        enemigos[1] = "B20";
                        enemigos[2] = "K13";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;

                        intervalo[0] = 3f;
                        intervalo[1] = 1f;
                        // K13 is given intervalo 6, well above the other entries in this wave.
                        intervalo[2] = 6f;

                        veces[0] = 5;
                        veces[1] = 12;
                        veces[2] = 4;

                        oro = 50;
                        wait_time = 3f;
                    }
                    else if (count2 == 4)
                    {
                        // Wave 4 repeats wave 3's types and counts, with shorter intervalo for S02
                        // (2.8) and B20 (0.8).
                        numero = 3;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S02";
                        enemigos[1] = "B20";
                        enemigos[2] = "K13";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;

                        intervalo[0] = 2.8f;
                        intervalo[1] = 0.8f;
                        intervalo[2] = 6f;

                        veces[0] = 5;
                        veces[1] = 12;
                        veces[2] = 4;

                        oro = 50;
                        wait_time = 3f;
                    }
                    else if (count2 == 5)
                    {
                        // Wave 5 drops S02 and K13. It releases V10, K12, B20 and S01 15 times
                        // each at intervalo 1, 60 in total.
                        numero = 4;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "V10";
                        enemigos[1] = "K12";
                        enemigos[2] = "B20";
                        enemigos[3] = "S01";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;

                        intervalo[0] = 1f;
                        intervalo[1] = 1f;
                        intervalo[2] = 1f;
                        intervalo[3] = 1f;

                        veces[0] = 15;
                        veces[1] = 15;
                        veces[2] = 15;
                        veces[3] = 15;

                        oro = 50;
                        wait_time = 3f;
                    }
                    else if (count2 == 6)
                    {
                        // Wave 6 uses all six types: 8 + 5 + 15 + 15 + 15 + 15 = 73 releases.
                        numero = 6;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S02";
                        enemigos[1] = "K13";
                        enemigos[2] = "B20";
                        enemigos[3] = "S01";
                        enemigos[4] = "V10";
                        enemigos[5] = "K12";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;
                        num_enemigos[4] = 1;
                        num_enemigos[5] = 1;

                        intervalo[0] = 4f;
                        intervalo[1] = 6f;
                        intervalo[2] = 1f;
                        intervalo[3] = 1f;
                        intervalo[4] = 1f;
                        intervalo[5] = 1f;

                        veces[0] = 8;
                        veces[1] = 5;
                        veces[2] = 15;
                        veces[3] = 15;
                        veces[4] = 15;
                        veces[5] = 15;

                        oro = 50;
                        wait_time = 3f;
                    }
                    else if (count2 == 7)
                    {
                        // Wave 7 matches wave 6 except veces[0], which is 10 instead of 8, for 75
                        // releases.
                        numero = 6;
                        enemigos = new string[numero];
                        num_enemigos = new int[numero];
                        intervalo = new float[numero];
                        veces = new int[numero];

                        enemigos[0] = "S02";
                        enemigos[1] = "K13";
                        enemigos[2] = "B20";
                        enemigos[3] = "S01";
                        enemigos[4] = "V10";
                        enemigos[5] = "K12";

                        num_enemigos[0] = 1;
                        num_enemigos[1] = 1;
                        num_enemigos[2] = 1;
                        num_enemigos[3] = 1;
                        num_enemigos[4] = 1;
                        num_enemigos[5] = 1;

                        intervalo[0] = 4f;
                        intervalo[1] = 6f;
                        intervalo[2] = 1f;
                        intervalo[3] = 1f;
                        intervalo[4] = 1f;
                        intervalo[5] = 1f;

                        veces[0] = 10;
                        veces[1] = 5;
                        veces[2] = 15;
                        veces[3] = 15;
                        veces[4] = 15;
                        veces[5] = 15;

                        oro = 50;
                        wait_time = 3f;
                    }

                    // A new Wave per spawn point and index. An index of 8 or more would pass the
                    // previous iteration's arrays and values again, since no branch assigns them.
                    wave = new Wave();
                    wave.set_up(spawn_points[count].gameObject, numero, enemigos, num_enemigos, intervalo, veces, oro, gas, wait_time);
                    oleadas[count][count2] = wave;
                }
            }
        }
    }

    /// <summary>
    /// Each call adds Time.deltaTime times game_speed to contador while it is below contador_max.
    /// With game_speed 3, the default 120 is reached after 40 seconds of Time.deltaTime.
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
                    // Raised before the call, so later calls of acciones_extra skip hola.
                    hola_lanzada = true;
                    hola();
                }
            }
    }

    /// <summary>
    /// Six two-point paths join the upper and lower halves of the Start path. Every call here
    /// passes last argument 0, unlike the 3 used in Start.
    /// </summary>
    public void hola()
    {
        Vector2[] puntos = new Vector2[2];
        // (6,11) to (11,11) and (11,9) to (6,9) each join two points of the Start path that lie on
        // the same row. Both use first argument 0, as in Start.
        puntos[0] = new Vector2(6, 11);
        puntos[1] = new Vector2(11, 11);
        mapa.genera_camino(0, puntos, 0);
        puntos = new Vector2[2];
        puntos[0] = new Vector2(11, 9);
        puntos[1] = new Vector2(6, 9);
        mapa.genera_camino(0, puntos, 0);
        puntos = new Vector2[2];
        // The two vertical links, at x = 11 and x = 16 from y = 11 to y = 9, use first argument 2
        // instead.
        puntos[0] = new Vector2(11, 11);
        puntos[1] = new Vector2(11, 9);
        mapa.genera_camino(2, puntos, 0);
        puntos = new Vector2[2];
        puntos[0] = new Vector2(16, 11);
        puntos[1] = new Vector2(16, 9);
        mapa.genera_camino(2, puntos, 0);
        puntos = new Vector2[2];
        // (16,11) to (20,11) and (20,9) to (11,9) each have an end at x = 20, the x of the Start
        // path's leg from (20,20) to (20,1).
        puntos[0] = new Vector2(16, 11);
        puntos[1] = new Vector2(20, 11);
        mapa.genera_camino(0, puntos, 0);
        puntos = new Vector2[2];
        puntos[0] = new Vector2(20, 9);
        puntos[1] = new Vector2(11, 9);
        mapa.genera_camino(0, puntos, 0);
    }
}
