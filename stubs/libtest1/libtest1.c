/*
 * Stand-in for the native games library "test1" (libtest1), which is not had here.
 * It offers what src/dispatcher1.cs imports, with two tiny games:
 *   0 "dodge": colour, drawn into the shell's RGBA pixels; dodge the falling rocks.
 *   1 "snake": 8-bit palette screen (sends setpalette:); eat, grow, do not crash.
 * Answers are short "key:value" text; frame answers (ONEFRAME, GAIN) are ';'-separated
 * commands as STATE.process_oneframe_results reads them.
 * While waiting to start a game shows a smiley (drawtexture:); a typed '?' opens its address (url:),
 * a typed Backspace asks for the pause menu (metaaction:backmenu), a typed 'n' for the next game
 * (metaaction:nextgame), a typed 'm' for the main menu (metaaction:mainmenu).
 * Dodge reads analog channel 0, Snake channel 1 (up/down); another channel answers err: once a round.
 * During a round Snake has the 8-way pad type w/d/s/a (motion8:) and plays a loop_ sound.
 * Build: gcc -shared -fPIC -O2 -o libtest1.so libtest1.c
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { GETVERSION = 1, SETPLATFORM, SETLANDSCAPE, GETMAXGAMES, SETGAMENO, RESET, GETAPPNAME, GETRESOLUTIONS,
	GETSOUNDLIST, GETHELP, SETRESOLUTION, GETDATA, REWINDDATA, WRITE1DATA, GAIN, LOSE, UNICODE, CHEATKEY,
	HARDKEYS, TOUCHINFO, ANALOG, SET_GLOBAL_BEST_SCORE, SET_GLOBAL_BEST_WAVE, ONEFRAME };
enum { OP2_GETVERSION = 1001, OP2_TESTING1, OP2_CLEAR_PARAMS, OP2_SET_PARAM };
enum { UP = 2, DOWN = 4, LEFT = 8, RIGHT = 16, FIRE = 0x60 };
enum { ACCEPT = 900, BACK = 902, ACTION1 = 911 };

#define VERSION "version:test1-standin-1"
#define MAXGAMES 2

static const struct {
	const char *sku, *about, *help, *res[2];
	int textmode, fps;
} defs[MAXGAMES] = {
	{ "dodge", "appname:Dodge;sku:dodge;textmode:0;scheme:lr1;controls:LR1",
	  "help:Dodge the falling rocks.\nLeft/Right (or touch, A/D) move.\nFire starts a round.\nThree lives.;"
	  "cheat:L,1,Extra life;cheat:S,1,Score +100", { "160x120", "320x240" }, 0, 30 },
	{ "snake", "appname:Snake;sku:snake;textmode:1;scheme:dpad4+1;controls:LRUD",
	  "help:Eat the red dots and grow.\nArrows (or touch, WASD) steer.\nDo not hit walls or yourself.;"
	  "cheat:S,1,Score +50", { "160x120", "256x192" }, 1, 10 },
};

typedef struct {
	int w, h, playing, reported, synth;		/* reported: playing flag last told the shell */
	int score, wave, lives, best, bestwave, gbest, gwave, datapos;
	int keys, oldkeys, touch, oldtouch, tx, ty, analogset, analogerr, start;
	float analog;
	int x, rx[8], ry[8];				/* dodge: paddle, rocks (ry < 0: none) */
	int sx[256], sy[256], hd, len, dx, dy, ndx, ndy, fx, fy;	/* snake: body ring, direction, food */
	unsigned seed, tick;
	char pending[2048];
} game;

static game games[MAXGAMES];
static int cur, platform, landscape, touchparam;
static char out[4096];
static unsigned char work[512 * 256], *tgt8, *tgtrgba;
static int tspan, trows;
static const int font[10] = { 0x7b6f, 0x2c97, 0x73e7, 0x73cf, 0x5bc9, 0x79cf, 0x79ef, 0x7249, 0x7bef, 0x7bcf };

static void say( game *g, const char *fmt, ... )
{
	size_t n = strlen( g->pending );
	va_list ap;
	if( n )
		g->pending[ n++ ] = ';';
	va_start( ap, fmt );
	vsnprintf( g->pending + n, sizeof g->pending - n, fmt, ap );
	va_end( ap );
}

static const char *flush( game *g )
{
	strcpy( out, g->pending );
	g->pending[ 0 ] = 0;
	return out;
}

static int rnd( game *g, int n )
{
	g->seed = g->seed * 1103515245u + 12345u;
	return ( g->seed >> 16 ) % n;
}

static unsigned pal( int c )		/* 3-3-2 palette */
{
	return ( ( c >> 5 ) * 255 / 7 ) << 16 | ( ( ( c >> 2 ) & 7 ) * 255 / 7 ) << 8 | ( c & 3 ) * 255 / 3;
}

static game *G( void )
{
	game *g = &games[ cur ];
	if( !g->w )
		sscanf( defs[ cur ].res[ 0 ], "%dx%d", &g->w, &g->h );
	return g;
}

/* --- drawing: into the 8-bit work screen (palette index) or the shell's RGBA pixels --- */
static void rect( int x, int y, int w, int h, unsigned c )
{
	game *g = &games[ cur ];
	for( int j = y; j < y + h; j++ )
		for( int i = x; i < x + w; i++ )
		{
			if( i < 0 || j < 0 || i >= g->w || j >= g->h )
				continue;
			if( tgt8 )
				tgt8[ j * g->w + i ] = c;
			else if( i < tspan && j < trows )
			{
				unsigned rgb = defs[ cur ].textmode ? pal( c ) : c;
				unsigned char *p = tgtrgba + 4 * ( j * tspan + i );
				p[ 0 ] = rgb >> 16; p[ 1 ] = rgb >> 8; p[ 2 ] = rgb; p[ 3 ] = 255;
			}
		}
}

static void number( int x, int y, int n, int s, unsigned c )
{
	char d[ 16 ];
	snprintf( d, sizeof d, "%d", n );
	for( char *p = d; *p; p++, x += 4 * s )
		for( int b = 0; b < 15; b++ )
			if( font[ *p - '0' ] & ( 0x4000 >> b ) )
				rect( x + ( b % 3 ) * s, y + ( b / 3 ) * s, s, s, c );
}

static void draw( game *g )
{
	if( cur == 0 )
	{
		int u = g->h / 60, s = u / 2;
		rect( 0, 0, g->w, g->h, 0x101840 );
		for( int i = 0; i < 8; i++ )
			if( g->ry[ i ] >= 0 )
				rect( g->rx[ i ] - 2 * u, g->ry[ i ], 4 * u, 4 * u, 0xc04020 );
		if( g->playing || ( g->tick & 16 ) )
			rect( g->x - 5 * u, g->h - 4 * u, 10 * u, 2 * u, 0x40e040 );
		number( 2, 2, g->score, s, 0xffffff );
		for( int i = 0; i < g->lives; i++ )
			rect( g->w / 2 - 8 * u + i * 3 * u, 2, 2 * u, 2 * u, 0x40e040 );
		number( g->w - 24 * s, 2, g->best, s, 0xe0e040 );
		number( g->w - 24 * s, 2 + 7 * s, g->gbest, s, 0x40e0e0 );
	}
	else
	{
		rect( 0, 0, g->w, 8, 0x01 );
		rect( 0, 8, g->w, g->h - 8, 0x08 );
		number( 1, 1, g->score, 1, 0xff );
		number( g->w / 2, 1, g->best, 1, 0xfc );
		number( g->w - 24, 1, g->gbest, 1, 0x1f );
		rect( g->fx * 8 + 1, g->fy * 8 + 1, 6, 6, 0xe0 );
		for( int i = 0; i < g->len; i++ )
		{
			int k = ( g->hd - i ) & 255;
			rect( g->sx[ k ] * 8, g->sy[ k ] * 8, 8, 8, i ? 0x1c : 0xfc );
		}
	}
}

/* --- play --- */
static void turn( game *g, int dx, int dy )
{
	if( dx != -g->dx || dy != -g->dy )
	{
		g->ndx = dx;
		g->ndy = dy;
	}
}

static void place_food( game *g )
{
	for( ;; )
	{
		int ok = 1;
		g->fx = rnd( g, g->w / 8 );
		g->fy = 1 + rnd( g, g->h / 8 - 1 );
		for( int i = 0; i < g->len; i++ )
			if( g->sx[ ( g->hd - i ) & 255 ] == g->fx && g->sy[ ( g->hd - i ) & 255 ] == g->fy )
				ok = 0;
		if( ok )
			return;
	}
}

static void reset_round( game *g )
{
	g->playing = g->start = g->analogerr = 0;
	g->reported = g->synth = -1;
	g->score = 0;
	g->wave = 1;
	g->lives = 3;
	g->x = g->w / 2;
	for( int i = 0; i < 8; i++ )
		g->ry[ i ] = -1;
	g->len = 3;
	g->hd = 2;
	for( int i = 0; i < 3; i++ )
	{
		g->sx[ i ] = g->w / 16 - 2 + i;
		g->sy[ i ] = g->h / 16;
	}
	g->dx = g->ndx = 1;
	g->dy = g->ndy = 0;
	place_food( g );
}

static void begin_round( game *g )
{
	reset_round( g );
	g->playing = g->reported = 1;
	say( g, "playing:1;appevent:startgame;snd:start" );
	if( cur == 1 )
		say( g, "motion8:wwddssaa;snd:loop_crawl:40" );
}

static void end_round( game *g )
{
	int wave = cur == 0 ? g->wave : g->len;
	if( g->score > g->best )
	{
		g->best = g->score;
		g->bestwave = wave;
	}
	g->playing = g->reported = 0;
	say( g, "playing:0;appevent:finishgame;snd:_;snd:over;msgy:%d;msg:GAME OVER;wait:1000;globalhisc:%s,%d,%d",
		g->h / 2, defs[ cur ].sku, g->best, g->bestwave );
	if( cur == 1 )
		say( g, "motion8:" );
}

static void frame_dodge( game *g )
{
	int u = g->h / 60, pw = 5 * u, py = g->h - 4 * u;
	if( g->keys & LEFT ) g->x -= 2 * u;
	if( g->keys & RIGHT ) g->x += 2 * u;
	if( g->touch ) g->x += g->tx > g->x + u ? 2 * u : g->tx < g->x - u ? -2 * u : 0;
	if( g->analogset ) g->x = (int)( g->analog * g->w );
	g->analogset = 0;
	if( g->x < pw ) g->x = pw;
	if( g->x > g->w - pw ) g->x = g->w - pw;
	if( g->tick % ( g->wave < 10 ? 20 - g->wave : 10 ) == 0 )
		for( int i = 0; i < 8; i++ )
			if( g->ry[ i ] < 0 )
			{
				g->rx[ i ] = 2 * u + rnd( g, g->w - 4 * u );
				g->ry[ i ] = 0;
				break;
			}
	for( int i = 0; i < 8; i++ )
	{
		if( g->ry[ i ] < 0 )
			continue;
		g->ry[ i ] += u + g->wave * u / 3;
		if( g->ry[ i ] + 4 * u >= py && g->ry[ i ] <= py + 2 * u && abs( g->rx[ i ] - g->x ) < pw + 2 * u )
		{
			g->ry[ i ] = -1;
			say( g, "snd:hit#:80:%d", 90 + 10 * g->wave );	/* higher as the rocks fall faster */
			if( --g->lives == 0 )
			{
				end_round( g );
				return;
			}
		}
		else if( g->ry[ i ] > g->h )
		{
			g->ry[ i ] = -1;
			if( ++g->score % 10 == 0 )
				say( g, "appevent:wave:%d", ++g->wave );
		}
	}
}

static void frame_snake( game *g )
{
	int hx = g->sx[ g->hd ], hy = g->sy[ g->hd ];
	if( g->keys & UP ) turn( g, 0, -1 );
	if( g->keys & DOWN ) turn( g, 0, 1 );
	if( g->keys & LEFT ) turn( g, -1, 0 );
	if( g->keys & RIGHT ) turn( g, 1, 0 );
	if( g->touch )
	{
		int dx = g->tx - ( hx * 8 + 4 ), dy = g->ty - ( hy * 8 + 4 );
		if( abs( dx ) > abs( dy ) ) turn( g, dx > 0 ? 1 : -1, 0 );
		else if( dy ) turn( g, 0, dy > 0 ? 1 : -1 );
	}
	if( g->analogset && ( g->analog > 0.6f || g->analog < 0.4f ) )
		turn( g, 0, g->analog > 0.6f ? -1 : 1 );
	g->analogset = 0;
	g->dx = g->ndx;
	g->dy = g->ndy;
	hx += g->dx;
	hy += g->dy;
	int crash = hx < 0 || hy < 1 || hx >= g->w / 8 || hy >= g->h / 8;
	for( int i = 0; i < g->len - 1; i++ )
		if( g->sx[ ( g->hd - i ) & 255 ] == hx && g->sy[ ( g->hd - i ) & 255 ] == hy )
			crash = 1;
	if( crash )
	{
		end_round( g );
		return;
	}
	g->hd = ( g->hd + 1 ) & 255;
	g->sx[ g->hd ] = hx;
	g->sy[ g->hd ] = hy;
	if( hx == g->fx && hy == g->fy )
	{
		g->score += 10;
		if( g->len < 255 )
			g->len++;
		say( g, "snd:eat" );
		place_food( g );
	}
	say( g, "camera:%d,%d,0", hx * 8 + 4, hy * 8 + 4 );
}

static const char *oneframe( game *g )
{
	int pressed = g->keys & ~g->oldkeys, touched = g->touch && !g->oldtouch;
	g->oldkeys = g->keys;
	g->oldtouch = g->touch;
	g->tick++;
	if( g->reported != g->playing )
	{
		say( g, "playing:%d", g->playing );
		g->reported = g->playing;
	}
	if( !g->playing )
	{
		if( pressed || touched || g->start )
			begin_round( g );
		else
			say( g, "userintent:%d,%d,accept;drawtexture:%d,%d,t2d_smiley", g->w / 2, g->h / 2, g->w / 2, g->h / 4 );
	}
	if( g->playing )
		cur == 0 ? frame_dodge( g ) : frame_snake( g );
	if( cur == 0 && g->synth != ( g->playing ? 2 + 2 * g->wave : 0 ) )
	{
		g->synth = g->playing ? 2 + 2 * g->wave : 0;
		say( g, "synth:%d", g->synth );
	}
	return flush( g );
}

static void unicode( game *g, int c )
{
	if( c == '?' )
	{
		say( g, "url:http://www.games.example/%s", defs[ cur ].sku );
		return;
	}
	if( c == 'n' || c == 'm' )
	{
		say( g, "metaaction:%s", c == 'n' ? "nextgame" : "mainmenu" );
		return;
	}
	if( !g->playing )
	{
		if( c == BACK || c == '\b' )
			say( g, "metaaction:backmenu" );
		else if( c == ACCEPT || c == ACTION1 || c == 13 || ( c >= 32 && c < 127 ) )
			g->start = 1;
		return;
	}
	int u = g->h / 60;
	switch( c )
	{
	case 'a': if( cur == 0 ) g->x -= 4 * u; else turn( g, -1, 0 ); break;
	case 'd': if( cur == 0 ) g->x += 4 * u; else turn( g, 1, 0 ); break;
	case 'w': if( cur == 1 ) turn( g, 0, -1 ); break;
	case 's': if( cur == 1 ) turn( g, 0, 1 ); break;
	}
}

static const char *gain( game *g )
{
	g->reported = g->playing;
	g->synth = -1;
	say( g, "playing:%d;fps:%d;keylabel:5,GO;log:%s ready at %dx%d", g->playing, defs[ cur ].fps, defs[ cur ].sku, g->w, g->h );
	say( g, "msg:%s", touchparam ? "TAP TO START" : "PRESS FIRE TO START" );
	if( defs[ cur ].textmode )
	{
		say( g, "setpalette:" );
		for( int i = 0; i < 256; i++ )
			sprintf( g->pending + strlen( g->pending ), "%06X", pal( i ) );
	}
	return flush( g );
}

/* --- exports --- */
const char *entrypoint1( int op, int arg )
{
	game *g = G();
	int *saved[ 2 ] = { &g->best, &g->bestwave };
	switch( op )
	{
	case GETVERSION: return VERSION;
	case SETPLATFORM: platform = arg; snprintf( out, sizeof out, "platform:%d", platform ); return out;
	case SETLANDSCAPE: landscape = arg; snprintf( out, sizeof out, "landscape:%d", landscape ); return out;
	case GETMAXGAMES: snprintf( out, sizeof out, "maxgames:%d", MAXGAMES ); return out;
	case SETGAMENO:
		if( arg < 0 || arg >= MAXGAMES )
			return "err:no such game";
		cur = arg;
		G();
		snprintf( out, sizeof out, "gameno:%d", cur );
		return out;
	case GETAPPNAME: return defs[ cur ].about;
	case GETRESOLUTIONS: snprintf( out, sizeof out, "resolutions:%s,%s", defs[ cur ].res[ 0 ], defs[ cur ].res[ 1 ] ); return out;
	case GETHELP: return defs[ cur ].help;
	case SETRESOLUTION:
		sscanf( defs[ cur ].res[ arg & 1 ], "%dx%d", &g->w, &g->h );
		reset_round( g );
		snprintf( out, sizeof out, "resolution:%dx%d", g->w, g->h );
		return out;
	case RESET:
		g->seed = 1 + cur;
		g->tick = 0;
		g->pending[ 0 ] = 0;
		if( arg == 1 )
			g->best = g->bestwave = g->datapos = 0;
		reset_round( g );
		snprintf( out, sizeof out, "reset:%d", arg );
		return out;
	case GETDATA:
		strcpy( out, "data:" );
		if( g->best || g->bestwave )
			for( int i = 0; i < 8; i++ )
			{
				unsigned b = ( (unsigned)*saved[ i / 4 ] >> ( 8 * ( i % 4 ) ) ) & 255;
				sprintf( out + strlen( out ), "%c%c", 'A' + ( b >> 4 ), 'a' + ( b & 15 ) );
			}
		return out;
	case REWINDDATA: g->datapos = 0; g->best = g->bestwave = 0; return "rewind:0";
	case WRITE1DATA:
		if( g->datapos < 8 )
		{
			*saved[ g->datapos / 4 ] |= (int)( (unsigned)( arg & 255 ) << ( 8 * ( g->datapos % 4 ) ) );
			g->datapos++;
		}
		snprintf( out, sizeof out, "written:%d", g->datapos );
		return out;
	case GAIN: return gain( g );
	case LOSE: return "lose:1";
	case UNICODE: unicode( g, arg ); snprintf( out, sizeof out, "unicode:%d", arg ); return out;
	case CHEATKEY:
		if( arg == 'L' && cur == 0 ) { g->lives++; say( g, "msg:EXTRA LIFE" ); }
		if( arg == 'S' ) { g->score += cur == 0 ? 100 : 50; say( g, "msg:SCORE BONUS" ); }
		snprintf( out, sizeof out, "cheatkey:%c", arg );
		return out;
	case HARDKEYS: g->keys = arg; snprintf( out, sizeof out, "hardkeys:%d", arg ); return out;
	case TOUCHINFO:
		g->touch = arg != -1;
		g->tx = arg >> 16;
		g->ty = (short)( arg & 0xffff );
		snprintf( out, sizeof out, "touch:%d,%d,%d", g->touch, g->tx, g->ty );
		return out;
	case ANALOG:
		if( ( arg >> 16 ) == cur )		/* game 0 (dodge) reads channel 0, game 1 (snake) channel 1 */
		{
			g->analog = (short)( arg & 0xffff ) / 1000.0f;
			g->analogset = 1;
		}
		else if( !( g->analogerr & 1 << ( arg >> 16 ) ) )
		{
			g->analogerr |= 1 << ( arg >> 16 );
			say( g, "err:%s reads no analog channel %d", defs[ cur ].sku, arg >> 16 );
		}
		snprintf( out, sizeof out, "analog:%d", arg >> 16 );
		return out;
	case SET_GLOBAL_BEST_SCORE: g->gbest = arg; snprintf( out, sizeof out, "globalbest:%d", arg ); return out;
	case SET_GLOBAL_BEST_WAVE: g->gwave = arg; snprintf( out, sizeof out, "globalwave:%d", arg ); return out;
	case ONEFRAME: return oneframe( g );
	}
	snprintf( out, sizeof out, "err:unknown op %d", op );
	return out;
}

const char *entrypoint2( int op, const char *arg )
{
	switch( op )
	{
	case OP2_GETVERSION: return VERSION;
	case OP2_TESTING1: snprintf( out, sizeof out, "testing1:%s", arg ? arg : "" ); return out;
	case OP2_CLEAR_PARAMS: touchparam = 0; return "params:0";
	case OP2_SET_PARAM:
		if( arg && !strncmp( arg, "touch:", 6 ) )
			touchparam = atoi( arg + 6 );
		snprintf( out, sizeof out, "param:%s", arg ? arg : "" );
		return out;
	}
	snprintf( out, sizeof out, "err:unknown op %d", op );
	return out;
}

/* Draws the current game into RGBA pixels (Unity Color32), span pixels a row, top row first. */
void rendercolor( unsigned char *rgba, int span, int rows, int clear )
{
	if( clear )
		for( int i = 0; i < span * rows; i++ )
			memcpy( rgba + 4 * i, "\0\0\0\377", 4 );
	tgtrgba = rgba;
	tspan = span;
	trows = rows;
	draw( G() );
	tgtrgba = NULL;
}

/* Copies the current game's 8-bit screen (width*height palette indices, top row first). */
void getkpworkbuf( unsigned char *dst, int size )
{
	game *g = G();
	tgt8 = work;
	draw( g );
	tgt8 = NULL;
	memcpy( dst, work, size < g->w * g->h ? size : g->w * g->h );
}
